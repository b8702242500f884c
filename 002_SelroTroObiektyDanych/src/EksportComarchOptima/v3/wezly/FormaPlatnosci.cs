using System.Xml.Serialization;

namespace SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly
{
    /// <summary>
    /// A payment form: TYP is G (cash), K (card) or P (transfer); TERMIN in days.
    /// </summary>
    [XmlType(TypeName = "FORMA_PLATNOSCI")]
    public class FormaPlatnosci
    {
        [XmlElement("ID_ZRODLA", typeof(XmlCDataSectionDoCSV), Order = 1)]
        public XmlCDataSectionDoCSV ID_ZRODLA { get; set; }

        [XmlElement("NAZWA", typeof(XmlCDataSectionDoCSV), Order = 2)]
        public XmlCDataSectionDoCSV NAZWA { get; set; }

        [XmlElement("TYP", typeof(string), Order = 3)]
        public string TYP { get; set; }

        [XmlElement("RACHUNEK", typeof(XmlCDataSectionDoCSV), Order = 4)]
        public XmlCDataSectionDoCSV RACHUNEK { get; set; }

        [XmlElement("TERMIN", typeof(int), Order = 5)]
        public int TERMIN { get; set; }
    }
}
