/*
 * Describes one sales VAT register record under the REJESTR_SPRZEDAZY_VAT type for XmlSerializer.
 * Header data, contractor identity and address, payment form, currency rate data and flags come
 * first, followed by the lists of items and payments, whose element types come through the using
 * aliases. Many members keep their XmlElement names and Order values but carry XmlIgnore, so the
 * serializer skips them, though they still hold values for any C# code that reads this object. The
 * written record is what remains, in ascending Order.
 */
using System.Xml.Serialization;
using Atrybut = SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly.Atrybut;
using Platnosc = SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly.Platnosc;
using PozycjaKd = SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly.PozycjaKd;
using PozycjaSprzedaz = SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly.PozycjaSprzedaz;
using Rolnik = SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly.Rolnik;


namespace SelroTro.ObiektyDanych.EksportComarchOptima.v2.wezly
{
    [XmlType(TypeName = "REJESTR_SPRZEDAZY_VAT")]
    public class RejestrSprzedazyVat
    {
        /// <summary>
        /// XmlSerializer creates instances through this parameterless constructor, so keep it if
        /// another constructor is added.
        /// </summary>
        public RejestrSprzedazyVat()
        {
        }

        #region Główna karta ewidencji

        [XmlElement("ID_ZRODLA", typeof(XmlCDataSectionDoCSV), Order = 1)]
        public XmlCDataSectionDoCSV ID_ZRODLA { get; set; }

        /// <summary>
        /// MODUL is a plain string, unlike most text members here, which use the
        /// XmlCDataSectionDoCSV type.
        /// </summary>
        [XmlElement("MODUL", typeof(string), Order = 2)]
        public string MODUL { get; set; }

        /// <summary>
        /// Order skips 3 between MODUL and REJESTR. XmlSerializer only sorts by Order, so the gap
        /// changes nothing in the output, and a new element could take 3.
        /// </summary>
        [XmlElement("REJESTR", typeof(XmlCDataSectionDoCSV), Order = 4)]
        public XmlCDataSectionDoCSV REJESTR { get; set; }

        [XmlElement("DATA_WYSTAWIENIA", typeof(XmlCDataSectionDoCSV), Order = 5)]
        public XmlCDataSectionDoCSV DATA_WYSTAWIENIA { get; set; }

        [XmlElement("DATA_SPRZEDAZY", typeof(XmlCDataSectionDoCSV), Order = 6)]
        public XmlCDataSectionDoCSV DATA_SPRZEDAZY { get; set; }

        [XmlElement("TERMIN", typeof(XmlCDataSectionDoCSV), Order = 7)]
        public XmlCDataSectionDoCSV TERMIN { get; set; }

        [XmlElement("NUMER", typeof(XmlCDataSectionDoCSV), Order = 8)]
        public XmlCDataSectionDoCSV NUMER { get; set; }

        /// <summary>
        /// KOREKTA and the flag members after it, up to FINALNY, are plain strings whose text is
        /// written as set. A null one is left out.
        /// </summary>
        [XmlElement("KOREKTA", typeof(string), Order = 9)]
        public string KOREKTA { get; set; }

        [XmlElement("KOREKTA_NUMER", typeof(XmlCDataSectionDoCSV), Order = 10)]
        public XmlCDataSectionDoCSV KOREKTA_NUMER { get; set; }

        [XmlElement("WEWNETRZNA", typeof(string), Order = 11)]
        public string WEWNETRZNA { get; set; }

        [XmlElement("FISKALNA", typeof(string), Order = 12)]
        public string FISKALNA { get; set; }

        [XmlElement("DETALICZNA", typeof(string), Order = 13)]
        public string DETALICZNA { get; set; }

        [XmlElement("EKSPORT", typeof(string), Order = 14)]
        public string EKSPORT { get; set; }

        [XmlElement("FINALNY", typeof(string), Order = 15)]
        public string FINALNY { get; set; }

        /// <summary>
        /// PODATNIK_CZYNNY and IDENTYFIKATOR_KSIEGOWY are skipped because XmlIgnore overrides
        /// XmlElement. Taking XmlIgnore off puts them back at Order 16 and 17, between FINALNY and
        /// TYP_PODMIOTU.
        /// </summary>
        [XmlIgnore][XmlElement("PODATNIK_CZYNNY", typeof(string), Order = 16)]
        public string PODATNIK_CZYNNY { get; set; }

        [XmlElement("IDENTYFIKATOR_KSIEGOWY", typeof(XmlCDataSectionDoCSV), Order = 17)][XmlIgnore]
        public XmlCDataSectionDoCSV IDENTYFIKATOR_KSIEGOWY { get; set; }

        /// <summary>
        /// Contractor block: type, reference and id, three name lines, and the tax number with its
        /// country, then the address from country down to post office. Each is written when not
        /// null.
        /// </summary>
        [XmlElement("TYP_PODMIOTU", typeof(XmlCDataSectionDoCSV), Order = 18)]
        public XmlCDataSectionDoCSV TYP_PODMIOTU { get; set; }

        [XmlElement("PODMIOT", typeof(XmlCDataSectionDoCSV), Order = 19)]
        public XmlCDataSectionDoCSV PODMIOT { get; set; }

        [XmlElement("PODMIOT_ID", typeof(XmlCDataSectionDoCSV), Order = 20)]
        public XmlCDataSectionDoCSV PODMIOT_ID { get; set; }

        [XmlElement("NAZWA1", typeof(XmlCDataSectionDoCSV), Order = 21)]
        public XmlCDataSectionDoCSV NAZWA1 { get; set; }

        [XmlElement("NAZWA2", typeof(XmlCDataSectionDoCSV), Order = 22)]
        public XmlCDataSectionDoCSV NAZWA2 { get; set; }

        [XmlElement("NAZWA3", typeof(XmlCDataSectionDoCSV), Order = 23)]
        public XmlCDataSectionDoCSV NAZWA3 { get; set; }

        [XmlElement("NIP_KRAJ", typeof(XmlCDataSectionDoCSV), Order = 24)]
        public XmlCDataSectionDoCSV NIP_KRAJ { get; set; }

        [XmlElement("NIP", typeof(XmlCDataSectionDoCSV), Order = 25)]
        public XmlCDataSectionDoCSV NIP { get; set; }

        [XmlElement("KRAJ", typeof(XmlCDataSectionDoCSV), Order = 26)]
        public XmlCDataSectionDoCSV KRAJ { get; set; }

        [XmlElement("WOJEWODZTWO", typeof(XmlCDataSectionDoCSV), Order = 27)]
        public XmlCDataSectionDoCSV WOJEWODZTWO { get; set; }

        [XmlElement("POWIAT", typeof(XmlCDataSectionDoCSV), Order = 28)]
        public XmlCDataSectionDoCSV POWIAT { get; set; }

        [XmlElement("GMINA", typeof(XmlCDataSectionDoCSV), Order = 29)]
        public XmlCDataSectionDoCSV GMINA { get; set; }

        [XmlElement("ULICA", typeof(XmlCDataSectionDoCSV), Order = 30)]
        public XmlCDataSectionDoCSV ULICA { get; set; }

        [XmlElement("NR_DOMU", typeof(XmlCDataSectionDoCSV), Order = 31)]
        public XmlCDataSectionDoCSV NR_DOMU { get; set; }

        [XmlElement("NR_LOKALU", typeof(XmlCDataSectionDoCSV), Order = 32)]
        public XmlCDataSectionDoCSV NR_LOKALU { get; set; }

        [XmlElement("MIASTO", typeof(XmlCDataSectionDoCSV), Order = 33)]
        public XmlCDataSectionDoCSV MIASTO { get; set; }

        [XmlElement("KOD_POCZTOWY", typeof(XmlCDataSectionDoCSV), Order = 34)]
        public XmlCDataSectionDoCSV KOD_POCZTOWY { get; set; }

        [XmlElement("POCZTA", typeof(XmlCDataSectionDoCSV), Order = 35)]
        public XmlCDataSectionDoCSV POCZTA { get; set; }

        /// <summary>
        /// Every member from DODATKOWE through OPIS, Order 36 to 43, is ignored. The written record
        /// therefore goes straight from POCZTA to FORMA_PLATNOSCI.
        /// </summary>
        [XmlElement("DODATKOWE", typeof(XmlCDataSectionDoCSV), Order = 36)][XmlIgnore]
        public XmlCDataSectionDoCSV DODATKOWE { get; set; }

        [XmlElement("PESEL", typeof(XmlCDataSectionDoCSV), Order = 37)][XmlIgnore]
        public XmlCDataSectionDoCSV PESEL { get; set; }

        [XmlElement("TYP_ZALICZKOBIORCY", typeof(string), Order = 38)][XmlIgnore]
        public string TYP_ZALICZKOBIORCY { get; set; }

        [XmlElement("ZALICZKOBIORCA", typeof(XmlCDataSectionDoCSV), Order = 39)][XmlIgnore]
        public XmlCDataSectionDoCSV ZALICZKOBIORCA { get; set; }

        [XmlIgnore][XmlElement("ZALICZKOBIORCA_ID", typeof(XmlCDataSectionDoCSV), Order = 40)]
        public XmlCDataSectionDoCSV ZALICZKOBIORCA_ID { get; set; }

        [XmlElement("KATEGORIA", typeof(XmlCDataSectionDoCSV), Order = 41)][XmlIgnore]
        public XmlCDataSectionDoCSV KATEGORIA { get; set; }

        [XmlIgnore][XmlElement("KATEGORIA_ID", typeof(XmlCDataSectionDoCSV), Order = 42)]
        public XmlCDataSectionDoCSV KATEGORIA_ID { get; set; }

        [XmlIgnore][XmlElement("OPIS", typeof(XmlCDataSectionDoCSV), Order = 43)]
        public XmlCDataSectionDoCSV OPIS { get; set; }

        [XmlElement("FORMA_PLATNOSCI", typeof(XmlCDataSectionDoCSV), Order = 44)]
        public XmlCDataSectionDoCSV FORMA_PLATNOSCI { get; set; }

        [XmlElement("FORMA_PLATNOSCI_ID", typeof(XmlCDataSectionDoCSV), Order = 45)]
        public XmlCDataSectionDoCSV FORMA_PLATNOSCI_ID { get; set; }

        /// <summary>
        /// Both declaration members, Order 46 and 47, are ignored, so WALUTA follows
        /// FORMA_PLATNOSCI_ID in the output.
        /// </summary>
        [XmlIgnore][XmlElement("DEKLARACJA_VAT7", typeof(XmlCDataSectionDoCSV), Order = 46)]
        public XmlCDataSectionDoCSV DEKLARACJA_VAT7 { get; set; }

        [XmlElement("DEKLARACJA_VATUE", typeof(XmlCDataSectionDoCSV), Order = 47)][XmlIgnore]
        public XmlCDataSectionDoCSV DEKLARACJA_VATUE { get; set; }

        [XmlElement("WALUTA", typeof(XmlCDataSectionDoCSV), Order = 48)]
        public XmlCDataSectionDoCSV WALUTA { get; set; }

        /// <summary>
        /// The first rate set is KURS_WALUTY, the two NOTOWANIE amounts and DATA_KURSU. A second
        /// set with the _2 suffix follows at Order 54 to 57.
        /// </summary>
        [XmlElement("KURS_WALUTY", typeof(XmlCDataSectionDoCSV), Order = 49)]
        public XmlCDataSectionDoCSV KURS_WALUTY { get; set; }

        /// <summary>
        /// The NOTOWANIE values are decimals and are always written. A record that never sets them
        /// gets NOTOWANIE_WALUTY_ILE 0 and NOTOWANIE_WALUTY_ZA_ILE 0 rather than omitted elements.
        /// </summary>
        [XmlElement("NOTOWANIE_WALUTY_ILE", typeof(decimal), Order = 50)]
        public decimal NOTOWANIE_WALUTY_ILE { get; set; }

        [XmlElement("NOTOWANIE_WALUTY_ZA_ILE", typeof(decimal), Order = 51)]
        public decimal NOTOWANIE_WALUTY_ZA_ILE { get; set; }

        [XmlElement("DATA_KURSU", typeof(XmlCDataSectionDoCSV), Order = 52)]
        public XmlCDataSectionDoCSV DATA_KURSU { get; set; }

        [XmlElement("KURS_DO_KSIEGOWANIA", typeof(string), Order = 53)]
        public string KURS_DO_KSIEGOWANIA { get; set; }

        [XmlElement("KURS_WALUTY_2", typeof(XmlCDataSectionDoCSV), Order = 54)]
        public XmlCDataSectionDoCSV KURS_WALUTY_2 { get; set; }

        [XmlElement("NOTOWANIE_WALUTY_ILE_2", typeof(decimal), Order = 55)]
        public decimal NOTOWANIE_WALUTY_ILE_2 { get; set; }

        [XmlElement("NOTOWANIE_WALUTY_ZA_ILE_2", typeof(decimal), Order = 56)]
        public decimal NOTOWANIE_WALUTY_ZA_ILE_2 { get; set; }

        [XmlElement("DATA_KURSU_2", typeof(XmlCDataSectionDoCSV), Order = 57)]
        public XmlCDataSectionDoCSV DATA_KURSU_2 { get; set; }

        /// <summary>
        /// PLATNOSC_VAT_W_PLN is a plain string written as set. It is the last written member
        /// before the ignored excise and purchase values.
        /// </summary>
        [XmlElement("PLATNOSC_VAT_W_PLN", typeof(string), Order = 58)]
        public string PLATNOSC_VAT_W_PLN { get; set; }

        /// <summary>
        /// AKCYZA_NA_WEGIEL and WARTOSC_ZAKUPU are decimals, but XmlIgnore means nothing is written
        /// for Order 59 to 61, not even a 0.
        /// </summary>
        [XmlIgnore][XmlElement("AKCYZA_NA_WEGIEL", typeof(decimal), Order = 59)]
        public decimal AKCYZA_NA_WEGIEL { get; set; }

        [XmlIgnore][XmlElement("AKCYZA_NA_WEGIEL_KOLUMNA_KPR", typeof(string), Order = 60)]
        public string AKCYZA_NA_WEGIEL_KOLUMNA_KPR { get; set; }

        [XmlIgnore][XmlElement("WARTOSC_ZAKUPU", typeof(decimal), Order = 61)]
        public decimal WARTOSC_ZAKUPU { get; set; }

        /// <summary>
        /// ROLNIK is ignored, so a Rolnik object set here never reaches the output.
        /// </summary>
        [XmlIgnore][XmlElement("ROLNIK", typeof(Rolnik), Order = 62)]
        public Rolnik ROLNIK { get; set; }

        /// <summary>
        /// Of the four lists, only POZYCJE and PLATNOSCI are written, in that order. KWOTYDODATKOWE
        /// and ATRYBUTY are ignored, and a null list leaves its element out.
        /// </summary>
        [XmlElement("POZYCJE", typeof(ListEksportCSV<PozycjaSprzedaz>), Order = 63)]
        public ListEksportCSV<PozycjaSprzedaz> POZYCJE { get; set; }

        [XmlElement("KWOTYDODATKOWE", typeof(ListEksportCSV<PozycjaKd>), Order = 64)][XmlIgnore]
        public ListEksportCSV<PozycjaKd> KWOTYDODATKOWE { get; set; }

        [XmlElement("PLATNOSCI", typeof(ListEksportCSV<Platnosc>), Order = 65)]
        public ListEksportCSV<Platnosc> PLATNOSCI { get; set; }

        [XmlElement("ATRYBUTY", typeof(ListEksportCSV<Atrybut>), Order = 66)][XmlIgnore]
        public ListEksportCSV<Atrybut> ATRYBUTY { get; set; }

        #endregion
    }
}
