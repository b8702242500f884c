using System.Xml.Serialization;

namespace SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly
{
    /// <summary>
    /// A contractor group; element as the Aktyw GRUPA node.
    /// </summary>
    [XmlType(TypeName = "GRUPA")]
    public class Grupa
    {
        [XmlElement("NAZWA", typeof(XmlCDataSectionDoCSV), Order = 1)]
        public XmlCDataSectionDoCSV NAZWA { get; set; }
    }
}
