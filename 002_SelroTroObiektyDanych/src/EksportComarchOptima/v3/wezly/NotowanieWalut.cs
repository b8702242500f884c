/*
 * Maps the NOTOWANIE_WALUT XML type; XmlSerializer writes each public field as a child element
 * with the same name.
 */
using System.Xml.Serialization;

namespace SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly
{
    [XmlType(TypeName = "NOTOWANIE_WALUT")]
    public class NotowanieWalut
    {
        [XmlElement("WALUTA")]
        public string WALUTA;
        [XmlElement("KURS_WALUTY")]
        public string KURS_WALUTY;
        [XmlElement("DATA")]
        public string DATA;
        /// <summary>
        /// Being a non-nullable int, this is always written, as 0 when unset, while null strings
        /// are left out.
        /// </summary>
        [XmlElement("NOTOWANIE_WALUTY_ILE")]
        public int NOTOWANIE_WALUTY_ILE;
        [XmlElement("NOTOWANIE_WALUTY_ZA_ILE")]
        public string NOTOWANIE_WALUTY_ZA_ILE;
    }
}
