/*
 * Pairs the RACHUNEK_WAL and RACHUNEK_WAL_ID values under the RACHUNEK_WALUTOWY type. They are
 * public fields, which XmlSerializer writes in Order just as it writes properties.
 */
using System.Xml.Serialization;

namespace SelroTro.ObiektyDanych.EksportComarchOptima.v2.wezly
{
    [XmlType(TypeName = "RACHUNEK_WALUTOWY")]
    public class RachunekWalutowy
    {
        public RachunekWalutowy()
        {
        }

        [XmlElement("RACHUNEK_WAL", typeof(XmlCDataSectionDoCSV), Order = 1)]
        public XmlCDataSectionDoCSV RACHUNEK_WAL;
        [XmlElement("RACHUNEK_WAL_ID", typeof(XmlCDataSectionDoCSV), Order = 2)]
        public XmlCDataSectionDoCSV RACHUNEK_WAL_ID;
    }
}
