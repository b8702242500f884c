/*
 * Describes a representative as the PRZEDSTAWICIEL type for XmlSerializer. It holds name and
 * title, a sex code, a full address block, phone, mobile and e-mail contacts, and the default and
 * information values. No member carries XmlIgnore, so every member that is not null is written, in
 * the sequence of its Order from 1 to 20.
 */
using System.Xml.Serialization;

namespace SelroTro.ObiektyDanych.EksportComarchOptima.v2.wezly
{
    [XmlType(TypeName = "PRZEDSTAWICIEL")]
    public class Przedstawiciel
    {
        /// <summary>
        /// XmlSerializer creates instances through this parameterless constructor, so it must stay
        /// if another constructor is added.
        /// </summary>
        public Przedstawiciel()
        {
        }

        /// <summary>
        /// Members of type XmlCDataSectionDoCSV are references. When one is null, XmlSerializer
        /// leaves its element out rather than writing an empty one, so an element appears only if
        /// the property was assigned.
        /// </summary>
        [XmlElement("NAZWISKO", typeof(XmlCDataSectionDoCSV), Order = 1)]
        public XmlCDataSectionDoCSV NAZWISKO { get; set; }

        [XmlElement("IMIE", typeof(XmlCDataSectionDoCSV), Order = 2)]
        public XmlCDataSectionDoCSV IMIE { get; set; }

        [XmlElement("TYTUL", typeof(XmlCDataSectionDoCSV), Order = 3)]
        public XmlCDataSectionDoCSV TYTUL { get; set; }

        /// <summary>
        /// PLEC, DOMYSLNY_PRZEDST and INFORMACJE_PRZEDST are plain strings written as element text.
        /// A null value leaves the element out.
        /// </summary>
        [XmlElement("PLEC", typeof(string), Order = 4)]
        public string PLEC { get; set; }

        /// <summary>
        /// XmlSerializer writes elements sorted by Order, and once any member sets Order, every
        /// serialized member must set it too. A new member therefore needs its own Order value, and
        /// gaps in the numbering are allowed.
        /// </summary>
        [XmlElement("KRAJ_PRZEDST", typeof(XmlCDataSectionDoCSV), Order = 5)]
        public XmlCDataSectionDoCSV KRAJ_PRZEDST { get; set; }

        [XmlElement("WOJEWODZTWO_PRZEDST", typeof(XmlCDataSectionDoCSV), Order = 6)]
        public XmlCDataSectionDoCSV WOJEWODZTWO_PRZEDST { get; set; }

        [XmlElement("POWIAT_PRZEDST", typeof(XmlCDataSectionDoCSV), Order = 7)]
        public XmlCDataSectionDoCSV POWIAT_PRZEDST { get; set; }

        [XmlElement("GMINA_PRZEDST", typeof(XmlCDataSectionDoCSV), Order = 8)]
        public XmlCDataSectionDoCSV GMINA_PRZEDST { get; set; }

        [XmlElement("ULICA_PRZEDST", typeof(XmlCDataSectionDoCSV), Order = 9)]
        public XmlCDataSectionDoCSV ULICA_PRZEDST { get; set; }

        [XmlElement("NR_DOMU_PRZEDST", typeof(XmlCDataSectionDoCSV), Order = 10)]
        public XmlCDataSectionDoCSV NR_DOMU_PRZEDST { get; set; }

        [XmlElement("NR_LOKALU_PRZEDST", typeof(XmlCDataSectionDoCSV), Order = 11)]
        public XmlCDataSectionDoCSV NR_LOKALU_PRZEDST { get; set; }

        [XmlElement("MIASTO_PRZEDST", typeof(XmlCDataSectionDoCSV), Order = 12)]
        public XmlCDataSectionDoCSV MIASTO_PRZEDST { get; set; }

        [XmlElement("KOD_POCZTOWY_PRZEDST", typeof(XmlCDataSectionDoCSV), Order = 13)]
        public XmlCDataSectionDoCSV KOD_POCZTOWY_PRZEDST { get; set; }

        [XmlElement("POCZTA_PRZEDST", typeof(XmlCDataSectionDoCSV), Order = 14)]
        public XmlCDataSectionDoCSV POCZTA_PRZEDST { get; set; }

        [XmlElement("DODATKOWE_PRZEDST", typeof(XmlCDataSectionDoCSV), Order = 15)]
        public XmlCDataSectionDoCSV DODATKOWE_PRZEDST { get; set; }

        [XmlElement("TELEFON_PRZEDST", typeof(XmlCDataSectionDoCSV), Order = 16)]
        public XmlCDataSectionDoCSV TELEFON_PRZEDST { get; set; }

        [XmlElement("GSM_PRZEDST", typeof(XmlCDataSectionDoCSV), Order = 17)]
        public XmlCDataSectionDoCSV GSM_PRZEDST { get; set; }

        [XmlElement("EMAIL_PRZEDST", typeof(XmlCDataSectionDoCSV), Order = 18)]
        public XmlCDataSectionDoCSV EMAIL_PRZEDST { get; set; }

        [XmlElement("DOMYSLNY_PRZEDST", typeof(string), Order = 19)]
        public string DOMYSLNY_PRZEDST { get; set; }
        [XmlElement("INFORMACJE_PRZEDST", typeof(string), Order = 20)]
        public string INFORMACJE_PRZEDST { get; set; }
    }
}
