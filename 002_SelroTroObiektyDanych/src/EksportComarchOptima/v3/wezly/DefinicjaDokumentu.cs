/*
 * Describes one document definition for XmlSerializer as a DEFINICJA_DOKUMENTU element with six
 * children in Order 1 to 6.
 */
using System.Xml.Serialization;

namespace SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly
{
    /// <summary>
    /// A document definition: class, symbol, name and numbering scheme.
    /// </summary>
    [XmlType(TypeName = "DEFINICJA_DOKUMENTU")]
    public class DefinicjaDokumentu
    {
        /// <summary>
        /// KLASA, SERIA_OPERATORA and NIEAKTYWNA are plain strings written as ordinary element
        /// text. SYMBOL, NAZWA and NUMERACJA are XmlCDataSectionDoCSV.
        /// </summary>
        [XmlElement("KLASA", typeof(string), Order = 1)]
        public string KLASA { get; set; }

        [XmlElement("SYMBOL", typeof(XmlCDataSectionDoCSV), Order = 2)]
        public XmlCDataSectionDoCSV SYMBOL { get; set; }

        [XmlElement("NAZWA", typeof(XmlCDataSectionDoCSV), Order = 3)]
        public XmlCDataSectionDoCSV NAZWA { get; set; }

        [XmlElement("NUMERACJA", typeof(XmlCDataSectionDoCSV), Order = 4)]
        public XmlCDataSectionDoCSV NUMERACJA { get; set; }

        [XmlElement("SERIA_OPERATORA", typeof(string), Order = 5)]
        public string SERIA_OPERATORA { get; set; }

        [XmlElement("NIEAKTYWNA", typeof(string), Order = 6)]
        public string NIEAKTYWNA { get; set; }
    }
}
