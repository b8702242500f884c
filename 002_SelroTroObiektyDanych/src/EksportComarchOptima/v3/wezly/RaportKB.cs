using System;
using System.Xml.Serialization;

namespace SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly
{
    /// <summary>
    /// Odwzorowanie węzła RAPORT_KB z schematu COMARCH Optima XML
    /// </summary>
    [XmlType(TypeName = "RAPORT_KB")]
    public class RaportKB
    {
        
        #region Pola i właściwości klasy

        /// <summary>
        /// Pole odwzorowujące wartość elementu ID_ZRODLA w pliku XML
        /// </summary>
        [XmlElement("ID_ZRODLA", typeof(XmlCDataSectionDoCSV), Order = 1)]
        public XmlCDataSectionDoCSV ID_ZRODLA
        {
            // All RaportKB members carry Order 1 to 11, so any added member needs an Order too.
            // Dates such as DATA_OTWARCIA and DATA_ZAMKNIECIA are text wrappers, not DateTime, so
            // their format is whatever text the caller puts in.
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu RACHUNEK w pliku XML
        /// </summary>
        [XmlElement("RACHUNEK", typeof(XmlCDataSectionDoCSV), Order = 2)]
        public XmlCDataSectionDoCSV RACHUNEK
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu RACHUNEK_ID w pliku XML
        /// </summary>
        [XmlElement("RACHUNEK_ID", typeof(XmlCDataSectionDoCSV), Order = 3)]
        public XmlCDataSectionDoCSV RACHUNEK_ID
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu DATA_OTWARCIA w pliku XML
        /// </summary>
        [XmlElement("DATA_OTWARCIA", typeof(XmlCDataSectionDoCSV), Order = 4)]
        public XmlCDataSectionDoCSV DATA_OTWARCIA
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu DATA_ZAMKNIECIA w pliku XML
        /// </summary>
        [XmlElement("DATA_ZAMKNIECIA", typeof(XmlCDataSectionDoCSV), Order = 5)]
        public XmlCDataSectionDoCSV DATA_ZAMKNIECIA
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu SYMBOL_DOKUMENTU w pliku XML
        /// </summary>
        [XmlElement("SYMBOL_DOKUMENTU", typeof(XmlCDataSectionDoCSV), Order = 6)]
        public XmlCDataSectionDoCSV SYMBOL_DOKUMENTU
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu SYMBOL_DOKUMENTU_ID w pliku XML
        /// </summary>
        [XmlElement("SYMBOL_DOKUMENTU_ID", typeof(XmlCDataSectionDoCSV), Order = 7)]
        public XmlCDataSectionDoCSV SYMBOL_DOKUMENTU_ID
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu NUMER w pliku XML
        /// </summary>
        [XmlElement("NUMER", typeof(XmlCDataSectionDoCSV), Order = 8)]
        public XmlCDataSectionDoCSV NUMER
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu NUMERATOR_NUMER_NR w pliku XML
        /// </summary>
        [XmlElement("NUMERATOR_NUMER_NR", typeof(Int32), Order = 9)]
        public Int32 NUMERATOR_NUMER_NR
        {
            // NUMERATOR_NUMER_NR is an Int32 value type and cannot be null. It is therefore always
            // written, as 0 when never set, unlike the reference-typed fields around it.
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu NUMER_OBCY w pliku XML
        /// </summary>
        [XmlElement("NUMER_OBCY", typeof(XmlCDataSectionDoCSV), Order = 10)]
        public XmlCDataSectionDoCSV NUMER_OBCY
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu ZAPISY_KB w pliku XML
        /// </summary>
        [XmlElement("ZAPISY_KB", typeof(ListEksportCSV<ZapisKb>), Order = 11)]
        public ListEksportCSV<ZapisKb> ZAPISY_KB
        {
            // ZAPISY_KB is the last element, after the header fields. A null list omits the
            // ZAPISY_KB element.
            get;
            set;
        }

        #endregion  Pola i właściwości odwzorowywane w pliku XML
    }
}
