namespace SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly
{
    /// <summary>
    /// This class sets no Order, so elements follow declaration order. Moving a field changes the
    /// XML.
    /// </summary>
    [System.Xml.Serialization.XmlType("ROZLICZENIE")]
    public class Rozliczenie{
        /// <summary>
        /// Public fields, not properties; XmlSerializer handles both.
        /// </summary>
        [System.Xml.Serialization.XmlElement("ID_ZRODLA")]
        public string ID_ZRODLA;
        
        /// <summary>
        /// Plain strings, not CDATA, so special characters are escaped rather than wrapped.
        /// </summary>
        [System.Xml.Serialization.XmlElement("NUMER_LEWEGO_DOKUMENTU")]
        public string NUMER_LEWEGO_DOKUMENTU;
        
        [System.Xml.Serialization.XmlElement("NUMER_PRAWEGO_DOKUMENTU")]
        public string NUMER_PRAWEGO_DOKUMENTU;

        /// <summary>
        /// Date as free text. The format is set by the caller.
        /// </summary>
        [System.Xml.Serialization.XmlElement("DATA_DOKUMENTU")]
        public string DATA_DOKUMENTU;
        
        /// <summary>
        /// Document types are paired left and right, each with its ROWID below.
        /// </summary>
        [System.Xml.Serialization.XmlElement("TYP_LEWEGO_DOKUMENTU")]
        public string TYP_LEWEGO_DOKUMENTU;

        /// <summary>
        /// Ciąg 13 znaków cyfrowo literowych. Unikatowy identyfikator rekordu na kasie FPh (maksymalna długość pola jest określana na 13 znaków).
        /// </summary>
        [System.Xml.Serialization.XmlElement("ROWID_LEWEGO")]
        public string ROWID_LEWEGO;
        
        /// <summary>
        /// Type of the right document, paired with ROWID_PRAWEGO.
        /// </summary>
        [System.Xml.Serialization.XmlElement("TYP_PRAWEGO_DOKUMENTU")]
        public string TYP_PRAWEGO_DOKUMENTU;

        /// <summary>
        /// Ciąg 13 znaków cyfrowo literowych. Unikatowy identyfikator rekordu na kasie FPh (maksymalna długość pola jest określana na 13 znaków).
        /// </summary>
        [System.Xml.Serialization.XmlElement("ROWID_PRAWEGO")]
        public string ROWID_PRAWEGO;
        
        /// <summary>
        /// A decimal is always written, even when it is 0.
        /// </summary>
        [System.Xml.Serialization.XmlElement("KWOTA")]
        public decimal KWOTA;
    }
}
