using System;
using System.Xml.Serialization;

namespace SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly
{
    /// <summary>
    /// Odwzorowanie węzła REJESTR_SPRZEDAZY_VAT z schematu COMARCH Optima XML
    /// </summary>
    [XmlType(TypeName = "REJESTR_SPRZEDAZY_VAT")]
    public class RejestrSprzedazyVat
    {
        
        #region Pola i właściwości klasy

        /// <summary>
        /// Pole odwzorowujące wartość elementu ID_ZRODLA w pliku XML
        /// </summary>
        [XmlElement("ID_ZRODLA", typeof(XmlCDataSectionDoCSV), Order = 1)]
        public XmlCDataSectionDoCSV ID_ZRODLA
        {
            // Members are written in ascending Order. The numbering skips 3 between MODUL (2) and
            // REJESTR (4), which XmlSerializer allows, because only relative order matters.
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu MODUL w pliku XML
        /// </summary>
        [XmlElement("MODUL", typeof(string), Order = 2)]
        public string MODUL
        {
            // MODUL is a plain string, so its text is escaped normally rather than wrapped in the
            // CDATA type.
            get;
            set;
        }

        /// <summary>
        /// Pole odwzorowujące wartość elementu REJESTR w pliku XML
        /// </summary>
        [XmlElement("REJESTR", typeof(XmlCDataSectionDoCSV), Order = 4)]
        public XmlCDataSectionDoCSV REJESTR
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu DATA_WYSTAWIENIA w pliku XML
        /// </summary>
        [XmlElement("DATA_WYSTAWIENIA", typeof(XmlCDataSectionDoCSV), Order = 5)]
        public XmlCDataSectionDoCSV DATA_WYSTAWIENIA
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu DATA_SPRZEDAZY w pliku XML
        /// </summary>
        [XmlElement("DATA_SPRZEDAZY", typeof(XmlCDataSectionDoCSV), Order = 6)]
        public XmlCDataSectionDoCSV DATA_SPRZEDAZY
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu TERMIN w pliku XML
        /// </summary>
        [XmlElement("TERMIN", typeof(XmlCDataSectionDoCSV), Order = 7)]
        public XmlCDataSectionDoCSV TERMIN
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
        /// Pole odwzorowujące wartość elementu KOREKTA w pliku XML
        /// </summary>
        [XmlElement("KOREKTA", typeof(string), Order = 9)]
        public string KOREKTA
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu KOREKTA_NUMER w pliku XML
        /// </summary>
        [XmlElement("KOREKTA_NUMER", typeof(XmlCDataSectionDoCSV), Order = 10)]
        public XmlCDataSectionDoCSV KOREKTA_NUMER
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu WEWNETRZNA w pliku XML
        /// </summary>
        [XmlElement("WEWNETRZNA", typeof(string), Order = 11)]
        public string WEWNETRZNA
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu FISKALNA w pliku XML
        /// </summary>
        [XmlElement("FISKALNA", typeof(string), Order = 12)]
        public string FISKALNA
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu DETALICZNA w pliku XML
        /// </summary>
        [XmlElement("DETALICZNA", typeof(string), Order = 13)]
        public string DETALICZNA
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu EKSPORT w pliku XML
        /// </summary>
        [XmlElement("EKSPORT", typeof(string), Order = 14)]
        public string EKSPORT
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu FINALNY w pliku XML
        /// </summary>
        [XmlElement("FINALNY", typeof(string), Order = 15)]
        public string FINALNY
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu PODATNIK_CZYNNY w pliku XML
        /// </summary>
        [XmlIgnore]
        [XmlElement("PODATNIK_CZYNNY", typeof(string), Order = 16)]
        public string PODATNIK_CZYNNY
        {
            // XmlIgnore takes precedence over the XmlElement attribute on the same member.
            // PODATNIK_CZYNNY is therefore neither written nor read, whatever value it holds. The
            // same applies to every member below that carries XmlIgnore, regardless of the order
            // in which the two attributes are listed.
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu IDENTYFIKATOR_KSIEGOWY w pliku XML
        /// </summary>
        [XmlIgnore]
        [XmlElement("IDENTYFIKATOR_KSIEGOWY", typeof(XmlCDataSectionDoCSV), Order = 17)]
        public XmlCDataSectionDoCSV IDENTYFIKATOR_KSIEGOWY
        {
            // IDENTYFIKATOR_KSIEGOWY is ignored like PODATNIK_CZYNNY. Its Order 17 still counts
            // toward the rule that all members declare an Order, so removing XmlIgnore puts it
            // back between FINALNY and TYP_PODMIOTU.
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu TYP_PODMIOTU w pliku XML
        /// </summary>
        [XmlElement("TYP_PODMIOTU", typeof(XmlCDataSectionDoCSV), Order = 18)]
        public XmlCDataSectionDoCSV TYP_PODMIOTU
        {
            // TYP_PODMIOTU, PODMIOT and PODMIOT_ID, followed by the names, tax number and address,
            // are the first contractor fields that are written again after the two ignored
            // members.
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu PODMIOT w pliku XML
        /// </summary>
        [XmlElement("PODMIOT", typeof(XmlCDataSectionDoCSV), Order = 19)]
        public XmlCDataSectionDoCSV PODMIOT
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu PODMIOT_ID w pliku XML
        /// </summary>
        [XmlElement("PODMIOT_ID", typeof(XmlCDataSectionDoCSV), Order = 20)]
        public XmlCDataSectionDoCSV PODMIOT_ID
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu NAZWA1 w pliku XML
        /// </summary>
        [XmlElement("NAZWA1", typeof(XmlCDataSectionDoCSV), Order = 21)]
        public XmlCDataSectionDoCSV NAZWA1
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu NAZWA2 w pliku XML
        /// </summary>
        [XmlElement("NAZWA2", typeof(XmlCDataSectionDoCSV), Order = 22)]
        public XmlCDataSectionDoCSV NAZWA2
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu NAZWA3 w pliku XML
        /// </summary>
        [XmlElement("NAZWA3", typeof(XmlCDataSectionDoCSV), Order = 23)]
        public XmlCDataSectionDoCSV NAZWA3
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu NIP_KRAJ w pliku XML
        /// </summary>
        [XmlElement("NIP_KRAJ", typeof(XmlCDataSectionDoCSV), Order = 24)]
        public XmlCDataSectionDoCSV NIP_KRAJ
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu NIP w pliku XML
        /// </summary>
        [XmlElement("NIP", typeof(XmlCDataSectionDoCSV), Order = 25)]
        public XmlCDataSectionDoCSV NIP
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu KRAJ w pliku XML
        /// </summary>
        [XmlElement("KRAJ", typeof(XmlCDataSectionDoCSV), Order = 26)]
        public XmlCDataSectionDoCSV KRAJ
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu WOJEWODZTWO w pliku XML
        /// </summary>
        [XmlElement("WOJEWODZTWO", typeof(XmlCDataSectionDoCSV), Order = 27)]
        public XmlCDataSectionDoCSV WOJEWODZTWO
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu POWIAT w pliku XML
        /// </summary>
        [XmlElement("POWIAT", typeof(XmlCDataSectionDoCSV), Order = 28)]
        public XmlCDataSectionDoCSV POWIAT
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu GMINA w pliku XML
        /// </summary>
        [XmlElement("GMINA", typeof(XmlCDataSectionDoCSV), Order = 29)]
        public XmlCDataSectionDoCSV GMINA
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu ULICA w pliku XML
        /// </summary>
        [XmlElement("ULICA", typeof(XmlCDataSectionDoCSV), Order = 30)]
        public XmlCDataSectionDoCSV ULICA
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu NR_DOMU w pliku XML
        /// </summary>
        [XmlElement("NR_DOMU", typeof(XmlCDataSectionDoCSV), Order = 31)]
        public XmlCDataSectionDoCSV NR_DOMU
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu NR_LOKALU w pliku XML
        /// </summary>
        [XmlElement("NR_LOKALU", typeof(XmlCDataSectionDoCSV), Order = 32)]
        public XmlCDataSectionDoCSV NR_LOKALU
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu MIASTO w pliku XML
        /// </summary>
        [XmlElement("MIASTO", typeof(XmlCDataSectionDoCSV), Order = 33)]
        public XmlCDataSectionDoCSV MIASTO
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu KOD_POCZTOWY w pliku XML
        /// </summary>
        [XmlElement("KOD_POCZTOWY", typeof(XmlCDataSectionDoCSV), Order = 34)]
        public XmlCDataSectionDoCSV KOD_POCZTOWY
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu POCZTA w pliku XML
        /// </summary>
        [XmlElement("POCZTA", typeof(XmlCDataSectionDoCSV), Order = 35)]
        public XmlCDataSectionDoCSV POCZTA
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu DODATKOWE w pliku XML
        /// </summary>
        [XmlIgnore]
        [XmlElement("DODATKOWE", typeof(XmlCDataSectionDoCSV), Order = 36)]
        public XmlCDataSectionDoCSV DODATKOWE
        {
            // DODATKOWE and PESEL are ignored, so the written address ends at POCZTA, Order 35.
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu PESEL w pliku XML
        /// </summary>
        [XmlIgnore]
        [XmlElement("PESEL", typeof(XmlCDataSectionDoCSV), Order = 37)]
        public XmlCDataSectionDoCSV PESEL
        {
            get;
            set;
        }

        /// <summary>
        /// Pole odwzorowujące wartość elementu TYP_ZALICZKOBIORCY w pliku XML
        /// </summary>
        [XmlElement("TYP_ZALICZKOBIORCY", typeof(string), Order = 38)]
        [XmlIgnore]
        public string TYP_ZALICZKOBIORCY
        {
            // The members from Order 38 to 43 are all ignored, so the output goes straight from
            // POCZTA to FORMA_PLATNOSCI.
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu ZALICZKOBIORCA w pliku XML
        /// </summary>
        [XmlElement("ZALICZKOBIORCA", typeof(XmlCDataSectionDoCSV), Order = 39)]
        [XmlIgnore]
        public XmlCDataSectionDoCSV ZALICZKOBIORCA
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu ZALICZKOBIORCA_ID w pliku XML
        /// </summary>
        [XmlElement("ZALICZKOBIORCA_ID", typeof(XmlCDataSectionDoCSV), Order = 40)]
        [XmlIgnore]
        public XmlCDataSectionDoCSV ZALICZKOBIORCA_ID
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu KATEGORIA w pliku XML
        /// </summary>
        [XmlElement("KATEGORIA", typeof(XmlCDataSectionDoCSV), Order = 41)]
        [XmlIgnore]
        public XmlCDataSectionDoCSV KATEGORIA
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu KATEGORIA_ID w pliku XML
        /// </summary>
        [XmlIgnore]
        [XmlElement("KATEGORIA_ID", typeof(XmlCDataSectionDoCSV), Order = 42)]
        public XmlCDataSectionDoCSV KATEGORIA_ID
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu OPIS w pliku XML
        /// </summary>
        [XmlIgnore]
        [XmlElement("OPIS", typeof(XmlCDataSectionDoCSV), Order = 43)]
        public XmlCDataSectionDoCSV OPIS
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu FORMA_PLATNOSCI w pliku XML
        /// </summary>
        [XmlElement("FORMA_PLATNOSCI", typeof(XmlCDataSectionDoCSV), Order = 44)]
        public XmlCDataSectionDoCSV FORMA_PLATNOSCI
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu FORMA_PLATNOSCI_ID w pliku XML
        /// </summary>
        [XmlElement("FORMA_PLATNOSCI_ID", typeof(XmlCDataSectionDoCSV), Order = 45)]
        public XmlCDataSectionDoCSV FORMA_PLATNOSCI_ID
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu DEKLARACJA_VAT7 w pliku XML
        /// </summary>
        [XmlIgnore]
        [XmlElement("DEKLARACJA_VAT7", typeof(XmlCDataSectionDoCSV), Order = 46)]
        public XmlCDataSectionDoCSV DEKLARACJA_VAT7
        {
            // Of the two declaration fields, DEKLARACJA_VAT7 and DEKLARACJA_VATUE, both are
            // ignored and neither appears in the output.
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu DEKLARACJA_VATUE w pliku XML
        /// </summary>
        [XmlElement("DEKLARACJA_VATUE", typeof(XmlCDataSectionDoCSV), Order = 47)]
        [XmlIgnore]
        public XmlCDataSectionDoCSV DEKLARACJA_VATUE
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu WALUTA w pliku XML
        /// </summary>
        [XmlElement("WALUTA", typeof(XmlCDataSectionDoCSV), Order = 48)]
        public XmlCDataSectionDoCSV WALUTA
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu KURS_WALUTY w pliku XML
        /// </summary>
        [XmlElement("KURS_WALUTY", typeof(XmlCDataSectionDoCSV), Order = 49)]
        public XmlCDataSectionDoCSV KURS_WALUTY
        {
            // KURS_WALUTY is carried as text, while the quotation amounts that follow are Decimal.
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu NOTOWANIE_WALUTY_ILE w pliku XML
        /// </summary>
        [XmlElement("NOTOWANIE_WALUTY_ILE", typeof(Decimal), Order = 50)]
        public Decimal NOTOWANIE_WALUTY_ILE
        {
            // NOTOWANIE_WALUTY_ILE and NOTOWANIE_WALUTY_ZA_ILE are Decimal value types. They are
            // always written, as 0 when unset, so a document without a currency still emits both
            // elements.
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu NOTOWANIE_WALUTY_ZA_ILE w pliku XML
        /// </summary>
        [XmlElement("NOTOWANIE_WALUTY_ZA_ILE", typeof(Decimal), Order = 51)]
        public Decimal NOTOWANIE_WALUTY_ZA_ILE
        {
            // Decimal is written by XmlSerializer with a dot separator regardless of the current
            // culture, for example 4.2512.
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu DATA_KURSU w pliku XML
        /// </summary>
        [XmlElement("DATA_KURSU", typeof(XmlCDataSectionDoCSV), Order = 52)]
        public XmlCDataSectionDoCSV DATA_KURSU
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu KURS_DO_KSIEGOWANIA w pliku XML
        /// </summary>
        [XmlElement("KURS_DO_KSIEGOWANIA", typeof(string), Order = 53)]
        public string KURS_DO_KSIEGOWANIA
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu KURS_WALUTY_2 w pliku XML
        /// </summary>
        [XmlElement("KURS_WALUTY_2", typeof(XmlCDataSectionDoCSV), Order = 54)]
        public XmlCDataSectionDoCSV KURS_WALUTY_2
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu NOTOWANIE_WALUTY_ILE_2 w pliku XML
        /// </summary>
        [XmlElement("NOTOWANIE_WALUTY_ILE_2", typeof(Decimal), Order = 55)]
        public Decimal NOTOWANIE_WALUTY_ILE_2
        {
            // The second rate set, the _2 fields, follows the same rules as the first. Its Decimal
            // quotations are always present and default to 0.
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu NOTOWANIE_WALUTY_ZA_ILE_2 w pliku XML
        /// </summary>
        [XmlElement("NOTOWANIE_WALUTY_ZA_ILE_2", typeof(Decimal), Order = 56)]
        public Decimal NOTOWANIE_WALUTY_ZA_ILE_2
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu DATA_KURSU_2 w pliku XML
        /// </summary>
        [XmlElement("DATA_KURSU_2", typeof(XmlCDataSectionDoCSV), Order = 57)]
        public XmlCDataSectionDoCSV DATA_KURSU_2
        {
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu PLATNOSC_VAT_W_PLN w pliku XML
        /// </summary>
        [XmlElement("PLATNOSC_VAT_W_PLN", typeof(string), Order = 58)]
        public string PLATNOSC_VAT_W_PLN
        {
            // PLATNOSC_VAT_W_PLN is a plain string, so the flag text is passed through unchecked.
            get;
            set;
        }

        /// <summary>
        /// Pole odwzorowujące wartość elementu AKCYZA_NA_WEGIEL w pliku XML
        /// </summary>
        [XmlElement("AKCYZA_NA_WEGIEL", typeof(Decimal), Order = 59)]
        [XmlIgnore]
        public Decimal AKCYZA_NA_WEGIEL
        {
            // Because AKCYZA_NA_WEGIEL is ignored, its value type never forces a 0 into the
            // output.
            get;
            set;
        }

        /// <summary>
        /// Pole odwzorowujące wartość elementu AKCYZA_NA_WEGIEL_KOLUMNA_KPR w pliku XML
        /// </summary>
        [XmlElement("AKCYZA_NA_WEGIEL_KOLUMNA_KPR", typeof(string), Order = 60)]
        [XmlIgnore]
        public string AKCYZA_NA_WEGIEL_KOLUMNA_KPR
        {
            get;
            set;
        }

        /// <summary>
        /// Pole odwzorowujące wartość elementu WARTOSC_ZAKUPU w pliku XML
        /// </summary>
        [XmlElement("WARTOSC_ZAKUPU", typeof(Decimal), Order = 61)]
        [XmlIgnore]
        public Decimal WARTOSC_ZAKUPU
        {
            get;
            set;
        }

        /// <summary>
        /// Pole odwzorowujące wartość elementu ROLNIK w pliku XML
        /// </summary>
        [XmlElement("ROLNIK", typeof(Rolnik), Order = 62)]
        [XmlIgnore]
        public Rolnik ROLNIK
        {
            // ROLNIK is a nested node that is ignored. Setting it has no effect on the written
            // document.
            get;
            set;
        }



        /// <summary>
        /// Pole odwzorowujące wartość elementu POZYCJE w pliku XML
        /// </summary>
        [XmlElement("POZYCJE", typeof(ListEksportCSV<PozycjaSprzedaz>), Order = 63)]
        public ListEksportCSV<PozycjaSprzedaz> POZYCJE
        {
            // POZYCJE is the line list and is written after all header fields. A null list omits
            // the element, while an empty list still writes it.
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu KWOTYDODATKOWE w pliku XML
        /// </summary>
        [XmlElement("KWOTYDODATKOWE", typeof(ListEksportCSV<PozycjaKd>), Order = 64)]
        [XmlIgnore]
        public ListEksportCSV<PozycjaKd> KWOTYDODATKOWE
        {
            // KWOTYDODATKOWE is ignored, so PLATNOSCI follows POZYCJE directly in the output.
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu PLATNOSCI w pliku XML
        /// </summary>
        [XmlElement("PLATNOSCI", typeof(ListEksportCSV<Platnosc>), Order = 65)]
        public ListEksportCSV<Platnosc> PLATNOSCI
        {
            // PLATNOSCI is written as the last list. A null value omits it.
            get;
            set;
        }
        
        /// <summary>
        /// Pole odwzorowujące wartość elementu ATRYBUTY w pliku XML
        /// </summary>
        [XmlIgnore]
        [XmlElement("ATRYBUTY", typeof(ListEksportCSV<Atrybut>), Order = 66)]
        public ListEksportCSV<Atrybut> ATRYBUTY
        {
            // ATRYBUTY is ignored, so attribute lists set by callers are neither exported nor read
            // back.
            get;
            set;
        }

        #endregion  Pola i właściwości odwzorowywane w pliku XML
    }
}
