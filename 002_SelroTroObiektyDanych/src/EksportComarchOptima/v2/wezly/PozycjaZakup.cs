/*
 * Describes one purchase line as the POZYCJA type for XmlSerializer, which writes each member that
 * lacks XmlIgnore as a child element, sorted by its Order value. The category, bookkeeping-column
 * and description members keep their XmlElement settings, but XmlIgnore makes the serializer skip
 * them. What gets written is the VAT rate, three sets of net and VAT amounts, and the status,
 * purchase-kind and deduction codes.
 */
using System.Xml.Serialization;

namespace SelroTro.ObiektyDanych.EksportComarchOptima.v2.wezly
{
    [XmlType(TypeName = "POZYCJA")]
    public class PozycjaZakup
    {
        /// <summary>
        /// XmlSerializer needs a parameterless constructor to create instances, so keep this one if
        /// another constructor is ever added.
        /// </summary>
        public PozycjaZakup()
        {
        }

        /// <summary>
        /// XmlIgnore overrides XmlElement, so this member and the next three category members are
        /// not written. Removing XmlIgnore would put them back at Order 1 to 4.
        /// </summary>
        [XmlElement("KATEGORIA_POS", typeof(XmlCDataSectionDoCSV), Order = 1)][XmlIgnore]
        public XmlCDataSectionDoCSV KATEGORIA_POS { get; set; }
        [XmlIgnore][XmlElement("KATEGORIA_ID_POS", typeof(XmlCDataSectionDoCSV), Order = 2)]
        public XmlCDataSectionDoCSV KATEGORIA_ID_POS { get; set; }
        [XmlIgnore][XmlElement("KATEGORIA_POS_2", typeof(XmlCDataSectionDoCSV), Order = 3)]
        public XmlCDataSectionDoCSV KATEGORIA_POS_2 { get; set; }
        [XmlIgnore][XmlElement("KATEGORIA_ID_POS_2", typeof(XmlCDataSectionDoCSV), Order = 4)]
        public XmlCDataSectionDoCSV KATEGORIA_ID_POS_2 { get; set; }

        /// <summary>
        /// Decimal members are value types and are always written, as 0 when never set. A null
        /// string such as STATUS_VAT is left out instead.
        /// </summary>
        [XmlElement("STAWKA_VAT", typeof(decimal), Order = 5)]
        public decimal STAWKA_VAT { get; set; }

        [XmlElement("STATUS_VAT", typeof(string), Order = 6)]
        public string STATUS_VAT { get; set; }

        [XmlElement("NETTO", typeof(decimal), Order = 7)]
        public decimal NETTO { get; set; }

        [XmlElement("VAT", typeof(decimal), Order = 8)]
        public decimal VAT { get; set; }

        [XmlElement("NETTO_SYS", typeof(decimal), Order = 9)]
        public decimal NETTO_SYS { get; set; }

        [XmlElement("VAT_SYS", typeof(decimal), Order = 10)]
        public decimal VAT_SYS { get; set; }

        [XmlElement("NETTO_SYS2", typeof(decimal), Order = 11)]
        public decimal NETTO_SYS2 { get; set; }

        [XmlElement("VAT_SYS2", typeof(decimal), Order = 12)]
        public decimal VAT_SYS2 { get; set; }

        [XmlElement("RODZAJ_ZAKUPU", typeof(string), Order = 13)]
        public string RODZAJ_ZAKUPU { get; set; }

        [XmlElement("ODLICZENIA_VAT", typeof(string), Order = 14)]
        public string ODLICZENIA_VAT { get; set; }

        [XmlElement("KOLUMNA_KPR", typeof(XmlCDataSectionDoCSV), Order = 15)][XmlIgnore]
        public XmlCDataSectionDoCSV KOLUMNA_KPR { get; set; }
        [XmlIgnore][XmlElement("OPIS_POZ", typeof(XmlCDataSectionDoCSV), Order = 16)]
        public XmlCDataSectionDoCSV OPIS_POZ { get; set; }
        [XmlElement("OPIS_POZ_2", typeof(XmlCDataSectionDoCSV), Order = 17)][XmlIgnore]
        public XmlCDataSectionDoCSV OPIS_POZ_2 { get; set; }
    }
}
