using System.Xml.Serialization;

namespace SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly
{
    /// <summary>
    /// This class shares the POZYCJA element name with PozycjaSprzedaz and PozycjaZakup. The CLR
    /// type decides which set of fields is written.
    /// </summary>
    [XmlType(TypeName = "POZYCJA")]
    public class PozycjaInnyRozchod
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor.
        /// </summary>
        public PozycjaInnyRozchod()
        {
        }

        /// <summary>
        /// Akronim kategorii grupy pozycji faktury (Tekst[20]) - opcjonalne
        /// Pusta wartość tego parametru oraz KATEGORIA_ID_POS powoduje przypisanie ID kategorii domyślnej dla dokumentu.
        /// </summary>
        [XmlIgnore]
        [XmlElement("KATEGORIA_POS", typeof(XmlCDataSectionDoCSV), Order = 1)]
        public XmlCDataSectionDoCSV KATEGORIA_POS { get; set; }

        /// <summary>
        /// ID kategorii grupy pozycji faktury, wyznaczone na podstawie akronimu kategorii (Tekst[20]) - opcjonalne
        /// Podanie wartości tego parametru automatycznie wypełni KATEGORIA_POS.
        /// Pusta wartość obu parametrów powoduje przypisanie ID kategorii domyślnej dla dokumentu.
        /// </summary>
        [XmlIgnore]
        [XmlElement("KATEGORIA_ID_POS", typeof(XmlCDataSectionDoCSV), Order = 2)]
        public XmlCDataSectionDoCSV KATEGORIA_ID_POS { get; set; }

        /// <summary>
        /// Wartość brutto pozycji (Liczba) - wymagana
        /// </summary>
        [XmlElement("KWOTA", typeof(decimal), Order = 3)]
        public decimal KWOTA { get; set; }
        /// <summary>
        /// This is the amount in the system currency. It is a non-nullable decimal, so it is always
        /// written, with 0 when unset.
        /// </summary>
        [XmlElement("KWOTA_SYS", typeof(decimal), Order = 4)]
        public decimal KWOTA_SYS { get; set; }

        /// <summary>
        /// Numer konta wyszukiwany w planie kont ; konto musi istnieć i być analityczne ; Tekst[20] - opcjonalne
        /// Konto WN dla zapisu kontowego
        /// </summary>
        [XmlElement("KONTO_WN", typeof(XmlCDataSectionDoCSV), Order = 5)]
        [XmlIgnore]
        public XmlCDataSectionDoCSV KONTO_WN { get; set; }

        /// <summary>
        /// Numer konta wyszukiwany w planie kont ; konto musi istnieć i być analityczne ; Tekst[20] - opcjonalne
        /// Konto MA dla zapisu kontowego
        /// </summary>
        [XmlIgnore]
        [XmlElement("KONTO_MA", typeof(XmlCDataSectionDoCSV), Order = 6)]
        public XmlCDataSectionDoCSV KONTO_MA { get; set; }

        /// <summary>
        /// Nazwa kolumny KPR (Tekst) - z listy kolumn -opcjonalne
        /// Kolumna z KPR i Ryczałtu - w przypadku braku ta warotść będzie wzięta z kolumny przypisanej do aktualnie ustawonej kategorii
        /// </summary>
        [XmlElement("KOLUMNA_KPR", typeof(XmlCDataSectionDoCSV), Order = 7)]
        [XmlIgnore]
        public XmlCDataSectionDoCSV KOLUMNA_KPR { get; set; }

        /// <summary>
        /// tworzenie w KPIR po dacie kursu ze słownika walut lub po dacie sprzedaży/zakupu
        /// Kolumna z KPR i Ryczałtu - w przypadku braku ta warotść będzie wzięta z kolumny przypisanej do aktualnie ustawonej kategorii
        /// </summary>
        [XmlElement("KOLUMNA_RYCZALT", typeof(XmlCDataSectionDoCSV), Order = 8)]
        [XmlIgnore]
        public XmlCDataSectionDoCSV KOLUMNA_RYCZALT { get; set; }

        /** Pozostałe opcjonalne  dane pozycji faktury (sprzedającego) */

        /// <summary>
        /// Waluta [Tekst(3)] - opcjonalne
        /// Domyślnie za waluta jest waluda dokumentu
        /// </summary>
        [XmlElement("WALUTA_POS", typeof(XmlCDataSectionDoCSV), Order = 9)]
        public XmlCDataSectionDoCSV WALUTA_POS { get; set; }

        /// <summary>
        /// Tekst - Numer wiersza w tabeli waluty z kursem na fakturze [Tekst(20)] - opcjonalne
        /// </summary>
        [XmlElement("KURS_NR_POS", typeof(XmlCDataSectionDoCSV), Order = 10)]
        public XmlCDataSectionDoCSV KURS_NR_POS { get; set; }

        /// <summary>
        /// licznik  [Liczba(8,4)] - opcjonalne
        /// </summary>
        [XmlElement("NOTOWANIE_WALUTY_ILE_POS", typeof(decimal), Order = 11)]
        public decimal NOTOWANIE_WALUTY_ILE_POS { get; set; }

        /// <summary>
        /// mianownik  [Liczba(8,4)] - opcjonalne
        /// </summary>
        [XmlElement("NOTOWANIE_WALUTY_ZA_ILE_POS", typeof(decimal), Order = 12)]
        public decimal NOTOWANIE_WALUTY_ZA_ILE_POS { get; set; }

        /// <summary>
        /// Data kursu [Tekst(20)] - opcjonalne
        /// </summary>
        [XmlElement("DATA_KURSU_POS", typeof(XmlCDataSectionDoCSV), Order = 13)]
        public XmlCDataSectionDoCSV DATA_KURSU_POS { get; set; }

        /// <summary>
        /// Informacje [Tekst(*)] - opcjonalne
        /// </summary>
        [XmlElement("OPIS_POS", typeof(decimal), Order = 14)]
        [XmlIgnore]
        public decimal OPIS_POS { get; set; }

        /**Dane powiązane z pozycją faktury sprzedającego - zapis z punktu widzenia nabywcy*/

        /// <summary>
        /// Akronim kategorii grupy pozycji faktury (Tekst[20]) - opcjonalne
        /// Pusta wartość tego parametru oraz KATEGORIA_ID_POS_2 powoduje przypisanie ID kategorii domyślnej dla dokumentu.
        /// </summary>
        [XmlIgnore]
        [XmlElement("KATEGORIA_POS_2", typeof(XmlCDataSectionDoCSV), Order = 15)]
        public XmlCDataSectionDoCSV KATEGORIA_POS_2 { get; set; }

        /// <summary>
        /// ID kategorii grupy pozycji faktury, wyznaczone na podstawie akronimu kategorii (Tekst[20]) - opcjonalne
        /// Podanie wartości tego parametru automatycznie wypełni KATEGORIA_POS.
        /// Pusta wartość obu parametrów powoduje przypisanie ID kategorii domyślnej dla dokumentu.Tekst[20]
        /// </summary>
        [XmlElement("KATEGORIA_ID_POS_2", typeof(XmlCDataSectionDoCSV), Order = 16)]
        [XmlIgnore]
        public XmlCDataSectionDoCSV KATEGORIA_ID_POS_2 { get; set; }

        /// <summary>
        /// Informacje [Tekst(*)] - opcjonalne
        /// </summary>
        [XmlIgnore]
        [XmlElement("OPIS_POS_2", typeof(XmlCDataSectionDoCSV), Order = 17)]
        public XmlCDataSectionDoCSV OPIS_POS_2 { get; set; }
    }
}
