using SelroTro.ObiektyDanych.EksportComarchOptima.v2.wezly;
using System.Collections.Generic;
using System.Data.Common;
using System.Xml.Serialization;

namespace SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly
{
    /// <summary>
    /// Only the first three elements are written. The account list is ignored.
    /// </summary>
    [XmlType(TypeName = "ODBIORCA_ODB")]
    public class OdbiorcaOdb
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor.
        /// </summary>
        public OdbiorcaOdb()
        {
        }

        /// <summary>
        /// « ID Odbiorcy w systemie źródłowym (Tekst [30]) - wymagana
        /// </summary>
        [XmlElement("ID_ZRODLA_ODB", typeof(XmlCDataSectionDoCSV), Order = 1)]
        public XmlCDataSectionDoCSV ID_ZRODLA_ODB { get; set; }

        /// <summary>
        /// « Akronim odbiorcy (Tekst [20]) - wymagana
        /// </summary>
        [XmlElement("KOD_ODB", typeof(XmlCDataSectionDoCSV), Order = 2)]
        public XmlCDataSectionDoCSV KOD_ODB { get; set; }

        /// <summary>
        /// « Domyślny odbiorca figurujący w relacjach kontrahenta: TAK / NIE (Tekst [3]) - wymagana
        /// </summary>
        [XmlElement("DOMYSLNY_ODB", typeof(XmlCDataSectionDoCSV), Order = 3)]
        public XmlCDataSectionDoCSV DOMYSLNY_ODB { get; set; }
        
        /// <summary>
        /// Lista rachunków przypisanych do odbiorcy.
        /// /// </summary>
        [XmlIgnore]
        [XmlElement("KNT_RACHUNKI", typeof(List<SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly.KntRachunek>), Order = 4)]
        public ListEksportCSV<SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly.KntRachunek> KNT_RACHUNKI { get; set; }
    }
}
