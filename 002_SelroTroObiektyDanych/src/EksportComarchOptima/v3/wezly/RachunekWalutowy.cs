using System;
using System.Xml.Serialization;

namespace SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly
{
    /// <summary>
    /// Odwzorowanie węzła RACHUNEK_WALUTOWY z schematu COMARCH Optima XML
    /// </summary>
    [XmlType(TypeName = "RACHUNEK_WALUTOWY")]
    public class RachunekWalutowy
    {
        
        #region Pola klasy odwzorowywane w pliku XML

        /// <summary>
        /// Pole odwzorowujące wartość elementu RACHUNEK_WAL w pliku XML
        /// </summary>
        [XmlElement("RACHUNEK_WAL", typeof(XmlCDataSectionDoCSV), Order = 1)]
        public XmlCDataSectionDoCSV RACHUNEK_WAL;
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu RACHUNEK_WAL_ID w pliku XML
        /// </summary>
        [XmlElement("RACHUNEK_WAL_ID", typeof(XmlCDataSectionDoCSV), Order = 2)]
        public XmlCDataSectionDoCSV RACHUNEK_WAL_ID;
        #endregion  Pola klasy odwzorowywane w pliku XML
    }
}
