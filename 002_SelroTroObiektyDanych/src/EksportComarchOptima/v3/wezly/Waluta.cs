/*
 * Describes one WALUTA record for XmlSerializer: five text members held as XmlCDataSectionDoCSV
 * nodes, which are left out when null and can also write themselves as CSV fields, followed by an
 * int, in the sequence set by Order.
 */
namespace SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly
{
    using SelroTro.ObiektyDanych.EksportComarchOptima.v2.wezly;

    // Dla XML do Comarcha    
    
    [System.Xml.Serialization.XmlType("WALUTA")]
    public class Waluta
    {
        [System.Xml.Serialization.XmlElement("SYMBOL", typeof(XmlCDataSectionDoCSV), Order = 1)]
        public XmlCDataSectionDoCSV SYMBOL { get; set; }

        [System.Xml.Serialization.XmlElement("NAZWA", typeof(XmlCDataSectionDoCSV), Order = 2)]
        public XmlCDataSectionDoCSV NAZWA { get; set; }

        [System.Xml.Serialization.XmlElement("KRAJ", typeof(XmlCDataSectionDoCSV), Order = 3)]
        public XmlCDataSectionDoCSV KRAJ{ get; set; }

        [System.Xml.Serialization.XmlElement("SLOWNIE1", typeof(XmlCDataSectionDoCSV), Order = 4)]
        public XmlCDataSectionDoCSV SLOWNIE1 { get; set; }

        [System.Xml.Serialization.XmlElement("SLOWNIE2", typeof(XmlCDataSectionDoCSV), Order = 5)]
        public XmlCDataSectionDoCSV SLOWNIE2 { get; set; }

        /// <summary>
        /// As an int, NIEAKTUALIZOWANA is always written and comes out as 0 unless set.
        /// </summary>
        [System.Xml.Serialization.XmlElement("NIEAKTUALIZOWANA",typeof(int), Order = 6)]
        public int NIEAKTUALIZOWANA { get; set; }
    }
}
