/*
 * Maps the KURS_WALUTY XML type; XmlSerializer writes its three public string fields as SYMBOL,
 * NAZWA and URL children.
 */
using System.Xml.Serialization;

namespace SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly
{
    [XmlType(TypeName = "KURS_WALUTY")]
    public class KursWaluty
    {
        [XmlElement("SYMBOL")]
        public string SYMBOL;
        [XmlElement("NAZWA")]
        public string NAZWA;
        [XmlElement("URL")]
        public string URL;
    }
}
