/*
 * Maps the OPIEKUN XML type, writing TYP_PODMIOTU before PODMIOT, as their Order values require.
 */
using System.Xml.Serialization;

namespace SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly
{
    [XmlType(TypeName = "OPIEKUN")]
    public class Opiekun
    {
        public Opiekun()
        {
            // Set here so each new instance writes this element unless a caller overwrites it.
            TYP_PODMIOTU = "O";
        }

        [XmlElement("TYP_PODMIOTU", typeof(string), Order = 1)]
        public string TYP_PODMIOTU { get; set; }

        [XmlElement("PODMIOT", typeof(XmlCDataSectionDoCSV), Order = 2)]
        public XmlCDataSectionDoCSV PODMIOT { get; set; }
    }
}
