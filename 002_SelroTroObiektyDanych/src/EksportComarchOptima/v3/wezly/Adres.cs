/*
 * Describes one address for XmlSerializer as an ADRES element with 26 children. The children are
 * written in their Order values, 1 to 26, whatever the order of the properties in the class.
 * STATUS is a plain string and every other member is an XmlCDataSectionDoCSV. XmlSerializer does
 * not write a reference-type property that is null and has no IsNullable, so an address may carry
 * only some of its elements.
 */
using System.Xml.Serialization;

namespace SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly
{
    /// <summary>
    /// A contractor's address; elements and order as the Aktyw ADRES node.
    /// </summary>
    [XmlType(TypeName = "ADRES")]
    public class Adres
    {
        /// <summary>
        /// XmlSerializer refuses a type where some elements have Order and others do not. Any
        /// property added here needs its own Order, and inserting one between existing elements
        /// means renumbering those after it.
        /// </summary>
        [XmlElement("STATUS", typeof(string), Order = 1)]
        public string STATUS { get; set; }

        [XmlElement("EAN", typeof(XmlCDataSectionDoCSV), Order = 2)]
        public XmlCDataSectionDoCSV EAN { get; set; }

        [XmlElement("GLN", typeof(XmlCDataSectionDoCSV), Order = 3)]
        public XmlCDataSectionDoCSV GLN { get; set; }

        [XmlElement("NAZWA1", typeof(XmlCDataSectionDoCSV), Order = 4)]
        public XmlCDataSectionDoCSV NAZWA1 { get; set; }

        [XmlElement("NAZWA2", typeof(XmlCDataSectionDoCSV), Order = 5)]
        public XmlCDataSectionDoCSV NAZWA2 { get; set; }

        [XmlElement("NAZWA3", typeof(XmlCDataSectionDoCSV), Order = 6)]
        public XmlCDataSectionDoCSV NAZWA3 { get; set; }

        [XmlElement("KRAJ", typeof(XmlCDataSectionDoCSV), Order = 7)]
        public XmlCDataSectionDoCSV KRAJ { get; set; }

        [XmlElement("WOJEWODZTWO", typeof(XmlCDataSectionDoCSV), Order = 8)]
        public XmlCDataSectionDoCSV WOJEWODZTWO { get; set; }

        [XmlElement("POWIAT", typeof(XmlCDataSectionDoCSV), Order = 9)]
        public XmlCDataSectionDoCSV POWIAT { get; set; }

        [XmlElement("GMINA", typeof(XmlCDataSectionDoCSV), Order = 10)]
        public XmlCDataSectionDoCSV GMINA { get; set; }

        [XmlElement("ULICA", typeof(XmlCDataSectionDoCSV), Order = 11)]
        public XmlCDataSectionDoCSV ULICA { get; set; }

        [XmlElement("NR_DOMU", typeof(XmlCDataSectionDoCSV), Order = 12)]
        public XmlCDataSectionDoCSV NR_DOMU { get; set; }

        [XmlElement("NR_LOKALU", typeof(XmlCDataSectionDoCSV), Order = 13)]
        public XmlCDataSectionDoCSV NR_LOKALU { get; set; }

        /// <summary>
        /// MIASTO (14) comes after the street and house numbers and before the postal code. It is
        /// not beside the region fields, which take Orders 8 to 10.
        /// </summary>
        [XmlElement("MIASTO", typeof(XmlCDataSectionDoCSV), Order = 14)]
        public XmlCDataSectionDoCSV MIASTO { get; set; }

        [XmlElement("KOD_POCZTOWY", typeof(XmlCDataSectionDoCSV), Order = 15)]
        public XmlCDataSectionDoCSV KOD_POCZTOWY { get; set; }

        [XmlElement("POCZTA", typeof(XmlCDataSectionDoCSV), Order = 16)]
        public XmlCDataSectionDoCSV POCZTA { get; set; }

        [XmlElement("DODATKOWE", typeof(XmlCDataSectionDoCSV), Order = 17)]
        public XmlCDataSectionDoCSV DODATKOWE { get; set; }

        [XmlElement("NIP_KRAJ", typeof(XmlCDataSectionDoCSV), Order = 18)]
        public XmlCDataSectionDoCSV NIP_KRAJ { get; set; }

        [XmlElement("NIP", typeof(XmlCDataSectionDoCSV), Order = 19)]
        public XmlCDataSectionDoCSV NIP { get; set; }

        [XmlElement("REGON", typeof(XmlCDataSectionDoCSV), Order = 20)]
        public XmlCDataSectionDoCSV REGON { get; set; }

        [XmlElement("PESEL", typeof(XmlCDataSectionDoCSV), Order = 21)]
        public XmlCDataSectionDoCSV PESEL { get; set; }

        [XmlElement("TELEFON1", typeof(XmlCDataSectionDoCSV), Order = 22)]
        public XmlCDataSectionDoCSV TELEFON1 { get; set; }

        [XmlElement("TELEFON2", typeof(XmlCDataSectionDoCSV), Order = 23)]
        public XmlCDataSectionDoCSV TELEFON2 { get; set; }

        [XmlElement("FAX", typeof(XmlCDataSectionDoCSV), Order = 24)]
        public XmlCDataSectionDoCSV FAX { get; set; }

        [XmlElement("URL", typeof(XmlCDataSectionDoCSV), Order = 25)]
        public XmlCDataSectionDoCSV URL { get; set; }

        /// <summary>
        /// EMAIL has the highest Order, 26, so it is written last. A property appended after it
        /// would take 27.
        /// </summary>
        [XmlElement("EMAIL", typeof(XmlCDataSectionDoCSV), Order = 26)]
        public XmlCDataSectionDoCSV EMAIL { get; set; }
    }
}
