using System.Data.Common;
using System.Xml.Serialization;

namespace SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly
{
    /// <summary>
    /// Element order in the output follows the Order values, not the order the properties are
    /// declared in. XmlSerializer requires that either every serialized member of a class sets
    /// Order or none does. A new element must therefore get its own Order number, and any elements
    /// after it must be renumbered.
    /// </summary>
    [XmlType(TypeName = "KONTRAHENT")]
    public class Kontrahent
    {
        /// <summary>
        /// These are plain string constants for the country-kind field. None of the serialized
        /// properties shown reads them.
        /// </summary>
        public static class RodzajKraj
        {
            public static readonly string POZAUNIJNY = "POZAUNIJNY";
            /// <summary>
            /// Unlike the other two values, this one contains a non-ASCII letter. The output
            /// encoding has to carry it intact.
            /// </summary>
            public static readonly string WEWNATRZUNIJNY = "WEWNĄTRZUNIJNY";
            public static readonly string KRAJOWY = "KRAJOWY";
        }

        /// <summary>
        /// These are codes for the partner type. DOSTAWCA_ODBIORCA is two letters long, while the
        /// RODZAJ field is documented as Tekst[1].
        /// </summary>
        public static class Typ
        {
            public static readonly string DOSTAWCA = "D";
            public static readonly string ODBIORCA = "O";
            public static readonly string DOSTAWCA_ODBIORCA = "DO";
        }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor. Every property starts as null or
        /// zero.
        /// </summary>
        public Kontrahent()
        {
        }

        /// <summary>
        /// // ID kontrahenta w systemie zródłowym (USŁUGODAWCA lub ODBIORCA) (Tekst[30]) - wymagany
        /// </summary>
        [XmlElement("ID_ZRODLA", typeof(XmlCDataSectionDoCSV), Order = 1)]
        public XmlCDataSectionDoCSV ID_ZRODLA { get; set; }

        /// <summary>
        /// Akronim kontrahenta (Tekst[20]) - wymagany
        /// </summary>
        [XmlElement("AKRONIM", typeof(XmlCDataSectionDoCSV), Order = 2)]
        public XmlCDataSectionDoCSV AKRONIM { get; set; }

        /// <summary>
        /// Numer Zezwolenia (Tekst[30]) - opcjonalny
        /// </summary>
        [XmlIgnore]
        [XmlElement("ZEZWOLENIE", typeof(XmlCDataSectionDoCSV), Order = 3)]
        public XmlCDataSectionDoCSV ZEZWOLENIE { get; set; }

        /// <summary>
        /// Opis funkcji (Tekst[*]) - opcjonalny
        /// </summary>
        [XmlElement("OPIS", typeof(XmlCDataSectionDoCSV), Order = 4)]
        public XmlCDataSectionDoCSV OPIS { get; set; }

        /// <summary>
        /// Podmiot chroniony TAK/NIE (Tekst[3]) - opcjonalny
        /// </summary>
        [XmlElement("CHRONIONY", typeof(string), Order = 5)]
        public string CHRONIONY { get; set; }

        /// <summary>
        /// D-dostawca, O-odbiorcaM-magazyn, S-serwis, U-urząd skarbowy, B-bank, G-gabinet/kancelaria/biuro/firma/biuro adwokackie/biuro radcy prawnego/spółka jawna (Tekst[1]) - opcjonalne
        /// </summary>
        [XmlElement("RODZAJ", typeof(string), Order = 6)]
        public string RODZAJ { get; set; }

        /// <summary>
        /// TAK - automatyczny eksport do magazynu nowego kontrahenta, NIE - brak eksportu (Tekst[3]) - opcjonalny
        /// EKSPORT TAK/NIE (Tekst[1]) - opcjonalny
        /// </summary>
        [XmlElement("EKSPORT", typeof(string), Order = 7)]
        public string EKSPORT { get; set; }

     
        /// <summary>
        /// Kraj kontrahenta TAK=Polska,NIE=Zagranica(Tekst[3]) - opcjonalny
        /// </summary>
        [XmlElement("FINALNY", typeof(string), Order = 8)]
        public string FINALNY { get; set; }

        /// <summary>
        /// Kontrahent zarejestrowany jako płątnik VAT TAK/NIE (Tekst[1]) - opcjonalny
        /// </summary>
        [XmlElement("PLATNIK_VAT", typeof(string), Order = 9)]
        [XmlIgnore]
        public string PLATNIK_VAT { get; set; }

        /// <summary>
        /// ???? TAK/NIE (Tekst[1]) - opcjonalny
        /// </summary>
        [XmlIgnore]
        [XmlElement("MEDIALNY", typeof(string), Order = 10)]
        public string MEDIALNY { get; set; }

        /// <summary>
        /// « ??? TAK/NIE (Tekst[3]) - npcjonalny
        /// </summary>
        [XmlElement("POWIAZANY_UOV", typeof(string), Order = 11)]
        [XmlIgnore]
        public string POWIAZANY_UOV { get; set; }

        /// <summary>
        /// Kontrahent nieaktywny TAK/NIE (Tekst[3]) - opcjonalny
        /// </summary>
        [XmlElement("NIEAKTYWNY", typeof(string), Order = 12)]
        public string NIEAKTYWNY { get; set; }

        /// <summary>
        /// ROLNIK TAK/NIE (Tekst[3]) - opcjonalny
        /// </summary>
        [XmlElement("ROLNIK", typeof(string), Order = 13)]
        [XmlIgnore]
        public string ROLNIK { get; set; }

        /// <summary>
        /// Numer Konta Odbioru (Tekst[32]) - opcjonalny
        /// </summary>
        [XmlElement("KONTOODB", typeof(XmlCDataSectionDoCSV), Order = 14)]
        [XmlIgnore]
        public XmlCDataSectionDoCSV KONTOODB { get; set; }

        /// <summary>
        /// Numer konta dostawcy (Tekst[32]) - opcjonalny
        /// </summary>
        [XmlElement("KONTODOST", typeof(XmlCDataSectionDoCSV), Order = 15)]
        [XmlIgnore]
        public XmlCDataSectionDoCSV KONTODOST { get; set; }

        /// <summary>
        /// Automatyczny naliczanie grup na podstawie kategorii. Kategoria odbiorcy (Tekst[40]) - opcjonalny
        /// </summary>
        [XmlElement("KATEGORIA_ID", typeof(XmlCDataSectionDoCSV), Order = 16)]
        [XmlIgnore]
        public XmlCDataSectionDoCSV KATEGORIA_ID { get; set; }
        /// <summary>
        /// Forma płatności (Tekst[30]) - opcjonalny
        /// weryfikacja poprawności nazwy formy płatności
        /// </summary>
        [XmlElement("FORMA_PLATNOSCI", typeof(XmlCDataSectionDoCSV), Order = 17)]
        public XmlCDataSectionDoCSV FORMA_PLATNOSCI { get; set; }

        /// <summary>
        /// ID sposobu płatności (Tekst[40]) - opcjonalny
        /// </summary>
        [XmlElement("FORMA_PLATNOSCI_ID", typeof(XmlCDataSectionDoCSV), Order = 18)]
        public XmlCDataSectionDoCSV FORMA_PLATNOSCI_ID { get; set; }

        /// <summary>
        /// Termin płatności w dniach (liczba naturalna 0...n) - opcjonalny
        ///  - weryfikacja i obsługa wartości ujemnej.
        /// </summary>
        [XmlElement("MAX_ZWLOKA", typeof(int), Order = 19)]
        public int MAX_ZWLOKA { get; set; }

        /// <summary>
        /// Akronim cennika ustalonego w programie na sztywno: HURT, NAJTANSZA (Tekst[7]) - opcjonalny
        /// </summary>
        [XmlElement("CENY", typeof(string), Order = 20)]
        public string CENY { get; set; }

        /// <summary>
        /// Limit kredytu TAK/NIE (Tekst[3]) - opcjonalny
        /// </summary>
        [XmlElement("JEST_LIMIT_KREDYTU", typeof(string), Order = 21)]
        public string JEST_LIMIT_KREDYTU { get; set; }

        /// <summary>
        /// Wysokość limitu kredytu (Liczba 16) - opcjonalne - wymagane gdy wcześniejszy parametr JEST_LIMIT_KREDYTU = TAK
        /// pusta wartość powoduje wstawienie do bazy 0
        /// </summary>
        [XmlElement("LIMIT_KREDYTU", typeof(decimal?), Order = 22)]
        public decimal? LIMIT_KREDYTU { get; set; }

        /// <summary>
        /// ??? TAK/NIE (Tekst[3]) - opcjonalny
        /// </summary>
        [XmlElement("NIE_PODLEGA_ROZLICZENIU", typeof(string), Order = 23)]
        [XmlIgnore]
        public string NIE_PODLEGA_ROZLICZENIU { get; set; }

        /// <summary>
        /// « Upust “Indywidualny” (Liczba 16) - opcjonalny
        /// pusta wartość powoduje wstawienie do bazy 0
        /// </summary>
        [XmlIgnore]
        [XmlElement("UPUST", typeof(decimal?), Order = 24)]
        public decimal? UPUST { get; set; }

        /// <summary>
        /// « Informacje (Tekst[*]) - opcjonalny
        /// </summary>
        [XmlElement("INFORMACJE", typeof(string), Order = 25)]
        [XmlIgnore]
        public string INFORMACJE { get; set; }

        /// <summary>
        /// TAK/NIE (Tekst[1]) - opcjonalny
        /// </summary>
        [XmlIgnore]
        [XmlElement("INDYWIDUALNY_TERMIN", typeof(string), Order = 26)]
        public string INDYWIDUALNY_TERMIN { get; set; }

        /// <summary>
        /// Liczba naturalna (Tekst[2]) - opcjonalny
        /// </summary>
        [XmlElement("TERMIN", typeof(int?), Order = 27)]
        [XmlIgnore]
        public int? TERMIN { get; set; }

        /// <summary>
        /// TAK/NIE (Tekst[1]) - opcjonalny
        /// </summary>
        [XmlIgnore]
        [XmlElement("KAUCJE_PLATNOSCI", typeof(string), Order = 28)]
        public string KAUCJE_PLATNOSCI { get; set; }

        /// <summary>
        /// Liczba naturalna (Tekst[2]) - opcjonalny
        /// </summary>
        [XmlElement("KAUCJE_TERMIN", typeof(int?), Order = 29)]
        [XmlIgnore]
        public int? KAUCJE_TERMIN { get; set; }

        /// <summary>
        /// Kod transakcji (Tekst[20]) - opcjonalny
        /// </summary>
        [XmlElement("KOD_TRANSAKCJI", typeof(XmlCDataSectionDoCSV), Order = 30)]
        [XmlIgnore]
        public XmlCDataSectionDoCSV KOD_TRANSAKCJI { get; set; }

        /// <summary>
        /// Blokada dokumentów TAK/NIE (Tekst[3]) - opcjonalny
        /// </summary>
        [XmlElement("BLOKADA_DOKUMENTOW", typeof(string), Order = 31)]
        public string BLOKADA_DOKUMENTOW { get; set; }

        /// <summary>
        /// Odbiorca TAK/NIE (Tekst[3]) - opcjonalny
        /// </summary>
        [XmlElement("ODBIORCA", typeof(string), Order = 32)]
        [XmlIgnore]
        public string ODBIORCA { get; set; }

        /// <summary>
        /// ID Odbiorcy (Tekst [30]) - opcjonalny
        /// </summary>
        [XmlIgnore]
        [XmlElement("ODBIORCA_ID", typeof(string), Order = 33)]
        public string ODBIORCA_ID { get; set; }

        /// <summary>
        /// Symbol ISO kraju. Kod kraju ISO ALPHA-2 (Tekst[2]) - opcjonalny.
        /// </summary>
        [XmlElement("KRAJ_ISO", typeof(XmlCDataSectionDoCSV), Order = 34)]
        public XmlCDataSectionDoCSV KRAJ_ISO { get; set; }

        /// <summary>
        /// Limit przeterminowany TAK/NIE (Tekst[3]) - opcjonalny.
        /// </summary>
        [XmlIgnore]
        [XmlElement("LIMIT_PRZETERMINOWANY", typeof(string), Order = 35)]
        public string LIMIT_PRZETERMINOWANY { get; set; }

        /// <summary>
        /// Wysokość limitu przeterminowanego W0, ..., W5, P1, ..., P4, D10, LW, PL (Tekst [3]) - opcjonale
        /// </summary>
        [XmlElement("LIMIT_PRZETERMINOWANY_WARTOSC", typeof(decimal), Order = 36)]
        [XmlIgnore]
        public decimal LIMIT_PRZETERMINOWANY_WARTOSC { get; set; }

        /// <summary>
        /// « Opiekun (Tekst[32]) - opcjonalny
        /// </summary>
        [XmlIgnore]
        [XmlElement("OPIEKUN", typeof(Opiekun), Order = 37)]
        public Opiekun OPIEKUN { get; set; }

        /// <summary>
        /// Lista adresów dostawy kontrahenta.
        /// /// </summary>
        [XmlElement("ADRESY", typeof(ListEksportCSV<Adres>), Order = 38)]
        public ListEksportCSV<Adres> ADRESY { get; set; }


        /// <summary>
        /// Adres korespondencyjny kontrahenta.
        /// /// </summary>
        [XmlElement("ADRES_KORESPONDENCYJNY", typeof(AdresKorespondencyjny), Order = 39)]
        public AdresKorespondencyjny ADRES_KORESPONDENCYJNY { get; set; }

        /// <summary>
        /// This group list is ignored, so it is never written.
        /// </summary>
        [XmlElement("GRUPY", typeof(ListEksportCSV<Grupa>), Order = 40)]
        [XmlIgnore]
        public ListEksportCSV<Grupa> GRUPY { get; set; }

        /// <summary>
        /// Lista przedstawicieli odbiorcy.
        /// /// </summary>
        [XmlIgnore]
        [XmlElement("PRZEDSTAWICIELE", typeof(ListEksportCSV<Przedstawiciel>), Order = 41)]
        public ListEksportCSV<Przedstawiciel> PRZEDSTAWICIELE { get; set; }

        /// <summary>
        /// Lista atrybutów przypisanych do kontrahenta.
        /// /// </summary>
        [XmlElement("ATRYBUTY", typeof(ListEksportCSV<Atrybut>), Order = 42)]
        [XmlIgnore]
        public ListEksportCSV<Atrybut> ATRYBUTY { get; set; }

        /// <summary>
        /// Lista odbiorców przypisanych do dostawcy.
        /// /// </summary>
        [XmlElement("ODBIORCY", typeof(ListEksportCSV<OdbiorcaOdb>), Order = 43)]
        [XmlIgnore]
        public ListEksportCSV<OdbiorcaOdb> ODBIORCY { get; set; }

        /// <summary>
        /// This account list is ignored. Its element type, KntRachunek, resolves through this
        /// namespace, as OdbiorcaOdb does.
        /// </summary>
        [XmlIgnore]
        [XmlElement("KNT_RACHUNKI", typeof(ListEksportCSV<KntRachunek>), Order = 44)]
        public ListEksportCSV<KntRachunek> KNT_RACHUNKI { get; set; }
    }
}
