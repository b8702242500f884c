using System.Xml.Serialization;

namespace SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly
{
    /// <summary>
    /// The properties with decimal type are always written, with 0 when unset. This covers the rate
    /// counter and denominator and both amounts. Only the reference-typed properties disappear when
    /// null.
    /// </summary>
    [XmlType(TypeName = "PLATNOSC")]
    public class Platnosc
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor.
        /// </summary>
        public Platnosc()
        {
            
        }

        /// <summary>
        /// « ID Płatności w systemie źródłowym (Tekst [30]) - wymagana
        /// </summary>
        [XmlElement("ID_ZRODLA_PLAT", typeof(XmlCDataSectionDoCSV), Order = 1)]
        public XmlCDataSectionDoCSV ID_ZRODLA{ get; set; }

        /// <summary>
        /// « Data zapłaty (Tekst [*]) - wymagana
        /// </summary>
        [XmlElement("TERMIN_PLAT", typeof(XmlCDataSectionDoCSV), Order = 2)]
        public XmlCDataSectionDoCSV TERMIN_PLAT { get; set; }

        /// <summary>
        /// « Nazwa formy płatności (Tekst[40]) - wymagana 
        /// </summary>
        [XmlElement("FORMA_PLATNOSCI_PLAT", typeof(XmlCDataSectionDoCSV), Order = 3)]
        public XmlCDataSectionDoCSV FORMA_PLATNOSCI_PLAT { get; set; }

        /// <summary>
        /// « ID Płatności w systemie źródłowym (Tekst [40]) - wymagana (null)
        /// </summary>
        [XmlIgnore]
        [XmlElement("FORMA_PLATNOSCI_ID_PLAT", typeof(string), Order = 4)]
        public string FORMA_PLATNOSCI_ID_PLAT { get; set; }

        /// <summary>
        /// « Walała na której dokonano płatności (Tekst[3]) - opcjonalne
        /// </summary>
        [XmlElement("WALUTA_PLAT", typeof(XmlCDataSectionDoCSV), Order = 5)]
        public XmlCDataSectionDoCSV WALUTA_PLAT { get; set; }

        /// <summary>
        /// « Numer kuru NBP (Tekst[20]) - opcjonalne
        /// </summary>
        [XmlElement("KURS_WALUTY_PLAT", typeof(XmlCDataSectionDoCSV), Order = 6)]
        public XmlCDataSectionDoCSV KURS_WALUTY_PLAT { get; set; }

        /// <summary>
        /// « Licznik waluty (Liczba[8,4]) - opcjonalne
        /// </summary>
        [XmlElement("NOTOWANIE_WALUTY_ILE_PLAT", typeof(decimal), Order = 7)]
        public decimal NOTOWANIE_WALUTY_ILE_PLAT { get; set; }

        /// <summary>
        /// « Mianownik waluty (Liczba[8,4]) - opcjonalne
        /// </summary>
        [XmlElement("NOTOWANIE_WALUTY_ZA_ILE_PLAT", typeof(decimal), Order = 8)]
        public decimal NOTOWANIE_WALUTY_ZA_ILE_PLAT { get; set; }

        /// <summary>
        /// « Wartość płatności w polskich złotych (Liczba[16,2]) - opcjonalne
        /// </summary>
        [XmlElement("KWOTA_PLN_PLAT", typeof(decimal), Order = 9)]
        public decimal KWOTA_PLN_PLAT { get; set; }

        /// <summary>
        ///« Wartość płatności w walucie (Liczba[16,2]) - opcjonalne
        /// </summary>
        [XmlElement("KWOTA_PLAT", typeof(decimal), Order = 10)]
        public decimal KWOTA_PLAT { get; set; }

        /// <summary>
        /// « Kierunek rozliczenia (Znakowa[1]) - opcjonalne, ZY-zakup, SD.-sprzedaż
        /// </summary>
        [XmlElement("KIERUNEK", typeof(string), Order = 11)]
        public string KIERUNEK { get; set; }

        /// <summary>
        /// « Płatność kredytowana TAK/NIE (Tekst[3]) - opcjonalne
        /// </summary>
        [XmlElement("PODLEGA_ROZLICZENIU", typeof(string), Order = 12)]
        public string PODLEGA_ROZLICZENIU { get; set; }

        /// <summary>
        /// « Konto dla operacji bankowej (Tekst[20]) - opcjonalne
        /// </summary>
        [XmlElement("KONTO", typeof(XmlCDataSectionDoCSV), Order = 13)]
        public XmlCDataSectionDoCSV KONTO { get; set; }

        /// <summary>
        /// « Data kursu waluty (Tekst[20]) - opcjonalne
        /// </summary>
        [XmlElement("DATA_KURSU_PLAT", typeof(XmlCDataSectionDoCSV), Order = 14)]
        public XmlCDataSectionDoCSV DATA_KURSU_PLAT { get; set; }

        /// <summary>
        /// « Waluta dokumentu (Tekst[3]) - opcjonalne
        /// </summary>
        [XmlElement("WALUTA_DOK", typeof(XmlCDataSectionDoCSV), Order = 15)]
        public XmlCDataSectionDoCSV WALUTA_DOK { get; set; }
    }
}
