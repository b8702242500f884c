/*
 * Describes the mailing address for XmlSerializer as an ADRES_KORESPONDENCYJNY element with seven
 * XmlCDataSectionDoCSV children in Order 1 to 7. Every element name carries the KORESP_ prefix, so
 * none matches the corresponding ADRES element name.
 */
using System.Xml.Serialization;

namespace SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly
{
    /// <summary>
    /// Mailing address; elements as the Aktyw ADRES_KORESPONDENCYJNY node.
    /// </summary>
    [XmlType(TypeName = "ADRES_KORESPONDENCYJNY")]
    public class AdresKorespondencyjny
    {
        [XmlElement("KORESP_KRAJ", typeof(XmlCDataSectionDoCSV), Order = 1)]
        public XmlCDataSectionDoCSV KORESP_KRAJ { get; set; }

        [XmlElement("KORESP_MIASTO", typeof(XmlCDataSectionDoCSV), Order = 2)]
        public XmlCDataSectionDoCSV KORESP_MIASTO { get; set; }

        [XmlElement("KORESP_ULICA", typeof(XmlCDataSectionDoCSV), Order = 3)]
        public XmlCDataSectionDoCSV KORESP_ULICA { get; set; }

        [XmlElement("KORESP_NR_DOMU", typeof(XmlCDataSectionDoCSV), Order = 4)]
        public XmlCDataSectionDoCSV KORESP_NR_DOMU { get; set; }

        [XmlElement("KORESP_NR_LOKALU", typeof(XmlCDataSectionDoCSV), Order = 5)]
        public XmlCDataSectionDoCSV KORESP_NR_LOKALU { get; set; }

        [XmlElement("KORESP_KOD_POCZTOWY", typeof(XmlCDataSectionDoCSV), Order = 6)]
        public XmlCDataSectionDoCSV KORESP_KOD_POCZTOWY { get; set; }

        /// <summary>
        /// KORESP_POCZTA is last, at Order 7. Unlike Adres, there are no name, region or tax fields
        /// here, so a mailing address cannot carry them.
        /// </summary>
        [XmlElement("KORESP_POCZTA", typeof(XmlCDataSectionDoCSV), Order = 7)]
        public XmlCDataSectionDoCSV KORESP_POCZTA { get; set; }
    }
}
