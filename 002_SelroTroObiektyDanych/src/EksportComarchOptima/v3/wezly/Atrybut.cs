using System.Xml.Serialization;

namespace SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly
{
    /// <summary>
    /// An attribute code and its value; elements as the Aktyw ATRYBUT node.
    /// </summary>
    [XmlType(TypeName = "ATRYBUT")]
    public class Atrybut
    {
        [XmlElement("KOD_ATR", typeof(XmlCDataSectionDoCSV), Order = 1)]
        public XmlCDataSectionDoCSV KOD_ATR { get; set; }

        [XmlElement("WARTOSC", typeof(XmlCDataSectionDoCSV), Order = 2)]
        public XmlCDataSectionDoCSV WARTOSC { get; set; }
    }
}
