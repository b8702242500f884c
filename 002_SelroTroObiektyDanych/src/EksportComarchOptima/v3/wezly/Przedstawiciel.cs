using System.Xml.Serialization;

namespace SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly
{
    /// <summary>
    /// Odwzorowanie węzła PRZEDSTAWICIEL z schematu COMARCH Optima XML
    /// </summary>
    [XmlType(TypeName = "PRZEDSTAWICIEL")]
    public class Przedstawiciel
    {
        
        #region Pola i właściwości klasy
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu NAZWISKO w pliku XML
        /// </summary>
        [XmlElement("NAZWISKO", typeof(XmlCDataSectionDoCSV), Order = 1)]
        public XmlCDataSectionDoCSV NAZWISKO
        {
            // Every element in this class has an explicit Order, and XmlSerializer requires that
            // all or none of a type's members carry one. A new property added without Order makes
            // the serializer throw when it is built for this type. Elements are written in
            // ascending Order, so the numbers fix the sequence the import expects.
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu IMIE w pliku XML
        /// </summary>
        [XmlElement("IMIE", typeof(XmlCDataSectionDoCSV), Order = 2)]
        public XmlCDataSectionDoCSV IMIE
        {
            // The value is held as XmlCDataSectionDoCSV rather than string. The typeof argument in
            // the attribute must name that same type, or the serializer rejects the mapping. A
            // null reference here means the element is left out of the output entirely.
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu TYTUL w pliku XML
        /// </summary>
        [XmlElement("TYTUL", typeof(XmlCDataSectionDoCSV), Order = 3)]
        public XmlCDataSectionDoCSV TYTUL
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu PLEC w pliku XML
        /// </summary>
        [XmlElement("PLEC", typeof(string), Order = 4)]
        public string PLEC
        {
            // Unlike the neighbouring text fields, PLEC is a plain string and is written as
            // ordinary escaped element text. A null value leaves the element out, while an empty
            // string still writes an empty element.
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu KRAJ_PRZEDST w pliku XML
        /// </summary>
        [XmlElement("KRAJ_PRZEDST", typeof(XmlCDataSectionDoCSV), Order = 5)]
        public XmlCDataSectionDoCSV KRAJ_PRZEDST
        {
            // The address fields for the representative, in Orders 5 to 18, keep the same sequence
            // as the contractor address in RejestrSprzedazyVat, with a _PRZEDST suffix on each
            // name. Renumbering one of them moves it relative to the others in the written file.
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu WOJEWODZTWO_PRZEDST w pliku XML
        /// </summary>
        [XmlElement("WOJEWODZTWO_PRZEDST", typeof(XmlCDataSectionDoCSV), Order = 6)]
        public XmlCDataSectionDoCSV WOJEWODZTWO_PRZEDST
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu POWIAT_PRZEDST w pliku XML
        /// </summary>
        [XmlElement("POWIAT_PRZEDST", typeof(XmlCDataSectionDoCSV), Order = 7)]
        public XmlCDataSectionDoCSV POWIAT_PRZEDST
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu GMINA_PRZEDST w pliku XML
        /// </summary>
        [XmlElement("GMINA_PRZEDST", typeof(XmlCDataSectionDoCSV), Order = 8)]
        public XmlCDataSectionDoCSV GMINA_PRZEDST
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu ULICA_PRZEDST w pliku XML
        /// </summary>
        [XmlElement("ULICA_PRZEDST", typeof(XmlCDataSectionDoCSV), Order = 9)]
        public XmlCDataSectionDoCSV ULICA_PRZEDST
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu NR_DOMU_PRZEDST w pliku XML
        /// </summary>
        [XmlElement("NR_DOMU_PRZEDST", typeof(XmlCDataSectionDoCSV), Order = 10)]
        public XmlCDataSectionDoCSV NR_DOMU_PRZEDST
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu NR_LOKALU_PRZEDST w pliku XML
        /// </summary>
        [XmlElement("NR_LOKALU_PRZEDST", typeof(XmlCDataSectionDoCSV), Order = 11)]
        public XmlCDataSectionDoCSV NR_LOKALU_PRZEDST
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu MIASTO_PRZEDST w pliku XML
        /// </summary>
        [XmlElement("MIASTO_PRZEDST", typeof(XmlCDataSectionDoCSV), Order = 12)]
        public XmlCDataSectionDoCSV MIASTO_PRZEDST
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu KOD_POCZTOWY_PRZEDST w pliku XML
        /// </summary>
        [XmlElement("KOD_POCZTOWY_PRZEDST", typeof(XmlCDataSectionDoCSV), Order = 13)]
        public XmlCDataSectionDoCSV KOD_POCZTOWY_PRZEDST
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu POCZTA_PRZEDST w pliku XML
        /// </summary>
        [XmlElement("POCZTA_PRZEDST", typeof(XmlCDataSectionDoCSV), Order = 14)]
        public XmlCDataSectionDoCSV POCZTA_PRZEDST
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu DODATKOWE_PRZEDST w pliku XML
        /// </summary>
        [XmlElement("DODATKOWE_PRZEDST", typeof(XmlCDataSectionDoCSV), Order = 15)]
        public XmlCDataSectionDoCSV DODATKOWE_PRZEDST
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu TELEFON_PRZEDST w pliku XML
        /// </summary>
        [XmlElement("TELEFON_PRZEDST", typeof(XmlCDataSectionDoCSV), Order = 16)]
        public XmlCDataSectionDoCSV TELEFON_PRZEDST
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu GSM_PRZEDST w pliku XML
        /// </summary>
        [XmlElement("GSM_PRZEDST", typeof(XmlCDataSectionDoCSV), Order = 17)]
        public XmlCDataSectionDoCSV GSM_PRZEDST
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu EMAIL_PRZEDST w pliku XML
        /// </summary>
        [XmlElement("EMAIL_PRZEDST", typeof(XmlCDataSectionDoCSV), Order = 18)]
        public XmlCDataSectionDoCSV EMAIL_PRZEDST
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu DOMYSLNY_PRZEDST w pliku XML
        /// </summary>
        [XmlElement("DOMYSLNY_PRZEDST", typeof(string), Order = 19)]
        public string DOMYSLNY_PRZEDST
        {
            // DOMYSLNY_PRZEDST is a plain string, so any flag text is written as given. The
            // serializer does not validate it, and null leaves the element out.
            get;
            set;
        }

        /// <summary>
        /// Pole odwzorowujące wartość elementu INFORMACJE_PRZEDST w pliku XML
        /// </summary>
        [XmlElement("INFORMACJE_PRZEDST", typeof(string), Order = 20)]
        public string INFORMACJE_PRZEDST
        {
            // INFORMACJE_PRZEDST is the last element, Order 20. New elements placed after it need
            // a higher Order to stay at the end.
            get;
            set;
        }
        #endregion  Pola i właściwości odwzorowywane w pliku XML
    }
}
