/*
 * Describes the RAPORT_KB node for XmlSerializer: source id, account, opening and closing dates,
 * document symbol, numbering and foreign number, followed by the list of its entries. The entries
 * use the ZapisKb class chosen by the using alias below, so changes to that class change what this
 * report writes. Every member is written in Order unless a reference-typed one is null.
 */
using System.Xml.Serialization;
using ZapisKb = SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly.ZapisKb;


namespace SelroTro.ObiektyDanych.EksportComarchOptima.v2.wezly
{
    [XmlType(TypeName = "RAPORT_KB")]
    public class RaportKB
    {
        public RaportKB()
        {
        }

        [XmlElement("ID_ZRODLA", typeof(XmlCDataSectionDoCSV), Order = 1)]
        public XmlCDataSectionDoCSV ID_ZRODLA { get; set; }

        [XmlElement("RACHUNEK", typeof(XmlCDataSectionDoCSV), Order = 2)]
        public XmlCDataSectionDoCSV RACHUNEK { get; set; }

        [XmlElement("RACHUNEK_ID", typeof(XmlCDataSectionDoCSV), Order = 3)]
        public XmlCDataSectionDoCSV RACHUNEK_ID { get; set; }

        [XmlElement("DATA_OTWARCIA", typeof(XmlCDataSectionDoCSV), Order = 4)]
        public XmlCDataSectionDoCSV DATA_OTWARCIA { get; set; }

        [XmlElement("DATA_ZAMKNIECIA", typeof(XmlCDataSectionDoCSV), Order = 5)]
        public XmlCDataSectionDoCSV DATA_ZAMKNIECIA { get; set; }

        [XmlElement("SYMBOL_DOKUMENTU", typeof(XmlCDataSectionDoCSV), Order = 6)]
        public XmlCDataSectionDoCSV SYMBOL_DOKUMENTU { get; set; }

        [XmlElement("SYMBOL_DOKUMENTU_ID", typeof(XmlCDataSectionDoCSV), Order = 7)]
        public XmlCDataSectionDoCSV SYMBOL_DOKUMENTU_ID { get; set; }

        [XmlElement("NUMER", typeof(XmlCDataSectionDoCSV), Order = 8)]
        public XmlCDataSectionDoCSV NUMER { get; set; }

        /// <summary>
        /// An int is always written, so a report whose NUMERATOR_NUMER_NR was never set gets 0.
        /// </summary>
        [XmlElement("NUMERATOR_NUMER_NR", typeof(int), Order = 9)]
        public int NUMERATOR_NUMER_NR { get; set; }

        [XmlElement("NUMER_OBCY", typeof(XmlCDataSectionDoCSV), Order = 10)]
        public XmlCDataSectionDoCSV NUMER_OBCY { get; set; }

        /// <summary>
        /// Written last at Order 11. When ZAPISY_KB is null, the element is left out.
        /// </summary>
        [XmlElement("ZAPISY_KB", typeof(ListEksportCSV<ZapisKb>), Order = 11)]
        public ListEksportCSV<ZapisKb> ZAPISY_KB { get; set; }
    }
}
