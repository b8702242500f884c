/*
 * Describes one ZAPIS_KB record for XmlSerializer: each public member maps to a child element,
 * emitted in ascending Order rather than declaration order, and text values are
 * XmlCDataSectionDoCSV nodes that can also write themselves as CSV fields. Twelve members are
 * marked XmlIgnore and take no part in reading or writing despite their XmlElement settings.
 * Reference-typed members left null are left out of the output, while int and decimal members
 * always appear, with 0 when unset. Once any member has an Order, the serializer requires one on
 * every element member, so new members need one too.
 */
namespace SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly
{
    using System.Xml.Serialization;
    using SelroTro.ObiektyDanych.EksportComarchOptima.v2.wezly;

    // XML
    [System.Xml.Serialization.XmlType("ZAPIS_KB")]
    public class ZapisKb
    {
        /// <summary>
        /// The element name ID_ZRODLA_ZAPISU, not the property name, is what appears in the XML;
        /// renaming the property leaves the file unchanged, while changing the attribute changes
        /// the element that readers look for.
        /// </summary>
        [System.Xml.Serialization.XmlElement("ID_ZRODLA_ZAPISU", typeof(XmlCDataSectionDoCSV), Order = 1)]
        public XmlCDataSectionDoCSV ID_ZRODLA { get; set; }

        [System.Xml.Serialization.XmlElement("SYMBOL_DOKUMENTU_ZAPISU", typeof(XmlCDataSectionDoCSV), Order = 2)]
        public XmlCDataSectionDoCSV SYMBOL_DOKUMENTU_ZAPISU { get; set; }

        /// <summary>
        /// XmlIgnore takes precedence over the XmlElement attribute, so this member is neither
        /// written nor read; dropping XmlIgnore would put it back at position 3, between
        /// SYMBOL_DOKUMENTU_ZAPISU and DATA_DOK.
        /// </summary>
        [System.Xml.Serialization.XmlElement("SYMBOL_DOKUMENTU_ZAPISU_ID", typeof(XmlCDataSectionDoCSV), Order = 3)]
        [XmlIgnore]
        public XmlCDataSectionDoCSV SYMBOL_DOKUMENTU_ZAPISU_ID { get; set; }

        [System.Xml.Serialization.XmlElement("DATA_DOK", typeof(XmlCDataSectionDoCSV), Order = 4)]
        public XmlCDataSectionDoCSV DATA_DOK { get; set; }

        [System.Xml.Serialization.XmlElement("NUMER_ZAPISU", typeof(XmlCDataSectionDoCSV), Order = 5)]
        public XmlCDataSectionDoCSV NUMER_ZAPISU { get; set; }

        [System.Xml.Serialization.XmlElement("NUMERATOR_REJESTR", typeof(XmlCDataSectionDoCSV), Order = 6)]
        public XmlCDataSectionDoCSV NUMERATOR_REJESTR { get; set; }

        /// <summary>
        /// Being an int, this element is always emitted, as 0 when never assigned, unlike the CDATA
        /// members around it, which vanish when null.
        /// </summary>
        [System.Xml.Serialization.XmlElement("NUMERATOR_NUMER_NR_ZAPISU", typeof(int), Order = 7)]
        public int NUMERATOR_NUMER_NR_ZAPISU { get; set; }

        [System.Xml.Serialization.XmlElement("NUMER_OBCY_ZAPISU", typeof(XmlCDataSectionDoCSV), Order = 8)]
        public XmlCDataSectionDoCSV NUMER_OBCY_ZAPISU { get; set; }

        /// <summary>
        /// LP is also an int, so it is written even when unset; when reading, an absent LP stays 0
        /// and a non-numeric one makes the serializer throw.
        /// </summary>
        [System.Xml.Serialization.XmlElement("LP",typeof(int), Order = 9)]
        public int LP { get; set; }

        /// <summary>
        /// Plain string members such as TYP are written as ordinary escaped text, not as CDATA, and
        /// only when non-null.
        /// </summary>
        [System.Xml.Serialization.XmlElement("TYP", typeof(string), Order = 10)]
        public string TYP { get; set; }

        /// <summary>
        /// Brutto
        /// </summary>
        [System.Xml.Serialization.XmlElement("KWOTA",typeof(decimal), Order = 11)]
        public decimal KWOTA { get; set; }

        /// <summary>
        /// WALUTA_DOK is a public field declared before WALUTA, yet its Order 13 places it after
        /// WALUTA (Order 12); the XML sequence follows Order, giving KWOTA, WALUTA, WALUTA_DOK,
        /// KURS_WALUTY.
        /// </summary>
        [System.Xml.Serialization.XmlElement("WALUTA_DOK", typeof(XmlCDataSectionDoCSV), Order = 13)]
        public XmlCDataSectionDoCSV WALUTA_DOK;

        [System.Xml.Serialization.XmlElement("WALUTA", typeof(XmlCDataSectionDoCSV), Order = 12)]
        public XmlCDataSectionDoCSV WALUTA { get; set; }

        [System.Xml.Serialization.XmlElement("KURS_WALUTY", typeof(XmlCDataSectionDoCSV), Order = 14)]
        public XmlCDataSectionDoCSV KURS_WALUTY { get; set; }

        /// <summary>
        /// NOTOWANIE_WALUTY_ILE and NOTOWANIE_WALUTY_ZA_ILE are decimals written through
        /// XmlConvert, so a period is the decimal mark regardless of machine culture, and both
        /// appear as 0 when not set.
        /// </summary>
        [System.Xml.Serialization.XmlElement("NOTOWANIE_WALUTY_ILE", typeof(decimal), Order = 15)]
        public decimal NOTOWANIE_WALUTY_ILE { get; set; }

        [System.Xml.Serialization.XmlElement("NOTOWANIE_WALUTY_ZA_ILE", typeof(decimal), Order = 16)]
        public decimal NOTOWANIE_WALUTY_ZA_ILE { get; set; }

        [System.Xml.Serialization.XmlElement("DATA_KURSU", typeof(XmlCDataSectionDoCSV), Order = 17)]
        public XmlCDataSectionDoCSV DATA_KURSU { get; set; }

        /// <summary>
        /// KWOTA_PLN is a separate decimal from KWOTA; nothing in this class derives one from the
        /// other, so each needs its own value.
        /// </summary>
        [System.Xml.Serialization.XmlElement("KWOTA_PLN", typeof(decimal), Order = 18)]
        public decimal KWOTA_PLN { get; set; }


        /// <summary>
        /// KIERUNEK, PODLEGA_ROZLICZENIU and JEST_WYNAGRODZENIEM are plain strings, so whatever
        /// text is set goes out verbatim; this class checks no allowed values.
        /// </summary>
        [System.Xml.Serialization.XmlElement("KIERUNEK", typeof(string), Order = 19)]
        public string KIERUNEK { get; set; }

        [System.Xml.Serialization.XmlElement("PODLEGA_ROZLICZENIU", typeof(string), Order = 20)]
        public string PODLEGA_ROZLICZENIU { get; set; }

        /// <summary>
        /// TYP_PODMIOTU is a public field rather than a property; XmlSerializer treats both alike,
        /// so it keeps its place at Order 21.
        /// </summary>
        [System.Xml.Serialization.XmlElement("TYP_PODMIOTU", typeof(string), Order = 21)]
        public string TYP_PODMIOTU;

        [System.Xml.Serialization.XmlElement("JEST_WYNAGRODZENIEM",typeof(string), Order = 22)]
        public string JEST_WYNAGRODZENIEM { get; set; }

        [System.Xml.Serialization.XmlElement("PODMIOT", typeof(XmlCDataSectionDoCSV), Order = 23)] 
        public XmlCDataSectionDoCSV PODMIOT { get; set; }

        [System.Xml.Serialization.XmlElement("PODMIOT_ID", typeof(XmlCDataSectionDoCSV), Order = 24)]
        public XmlCDataSectionDoCSV PODMIOT_ID { get; set; }
              

        [System.Xml.Serialization.XmlElement("NAZWA1", typeof(XmlCDataSectionDoCSV), Order = 25)]
        public XmlCDataSectionDoCSV NAZWA1 { get; set; }

        [System.Xml.Serialization.XmlElement("NAZWA2", typeof(XmlCDataSectionDoCSV), Order = 26)]
        public XmlCDataSectionDoCSV NAZWA2 { get; set; }

        [System.Xml.Serialization.XmlElement("NAZWA3", typeof(XmlCDataSectionDoCSV), Order = 27)]
        public XmlCDataSectionDoCSV NAZWA3 { get; set; }
        
        [System.Xml.Serialization.XmlElement("KRAJ", typeof(XmlCDataSectionDoCSV), Order = 28)]
        public XmlCDataSectionDoCSV KRAJ { get; set; }

        [System.Xml.Serialization.XmlElement("WOJEWODZTWO", typeof(XmlCDataSectionDoCSV), Order = 29)]
        public XmlCDataSectionDoCSV WOJEWODZTWO { get; set; }

        [System.Xml.Serialization.XmlElement("POWIAT", typeof(XmlCDataSectionDoCSV), Order = 30)]
        public XmlCDataSectionDoCSV POWIAT { get; set; }

        [System.Xml.Serialization.XmlElement("GMINA", typeof(XmlCDataSectionDoCSV), Order = 31)]
        public XmlCDataSectionDoCSV GMINA { get; set; }

        [System.Xml.Serialization.XmlElement("ULICA", typeof(XmlCDataSectionDoCSV), Order = 32)]
        public XmlCDataSectionDoCSV ULICA { get; set; }

        [System.Xml.Serialization.XmlElement("NR_DOMU", typeof(XmlCDataSectionDoCSV), Order = 33)]
        public XmlCDataSectionDoCSV NR_DOMU { get; set; }

        [System.Xml.Serialization.XmlElement("NR_LOKALU", typeof(XmlCDataSectionDoCSV), Order = 34)]
        public XmlCDataSectionDoCSV NR_LOKALU { get; set; }

        [System.Xml.Serialization.XmlElement("MIASTO", typeof(XmlCDataSectionDoCSV), Order = 35)]
        public XmlCDataSectionDoCSV MIASTO { get; set; }

        [System.Xml.Serialization.XmlElement("KOD_POCZTOWY", typeof(XmlCDataSectionDoCSV), Order = 36)]
        public XmlCDataSectionDoCSV KOD_POCZTOWY { get; set; }

        [System.Xml.Serialization.XmlElement("POCZTA", typeof(XmlCDataSectionDoCSV), Order = 37)]
        public XmlCDataSectionDoCSV POCZTA { get; set; }

        /// <summary>
        /// DODATKOWE is serialized here, whereas the element of the same name in RejestrZakupuVat
        /// is marked XmlIgnore.
        /// </summary>
        [System.Xml.Serialization.XmlElement("DODATKOWE", typeof(XmlCDataSectionDoCSV), Order = 38)]
        public XmlCDataSectionDoCSV DODATKOWE { get; set; }

        /// <summary>
        /// From here to KONTO, every member except OPIS is XmlIgnore, so the written record ends
        /// with DODATKOWE and OPIS unless an ignore marker is removed.
        /// </summary>
        [System.Xml.Serialization.XmlElement("BANK_NR", typeof(XmlCDataSectionDoCSV), Order = 39)]
        [XmlIgnore]
        public XmlCDataSectionDoCSV BANK_NR { get; set; }

        [System.Xml.Serialization.XmlElement("BANK_ID", typeof(XmlCDataSectionDoCSV), Order = 40)]
        [XmlIgnore]
        public XmlCDataSectionDoCSV BANK_ID { get; set; }

        [System.Xml.Serialization.XmlElement("NR_RACHUNKU", typeof(XmlCDataSectionDoCSV), Order = 41)]
        [XmlIgnore]
        public XmlCDataSectionDoCSV NR_RACHUNKU { get; set; }

        [System.Xml.Serialization.XmlElement("IBAN", typeof(XmlCDataSectionDoCSV), Order = 42)]
        [XmlIgnore]
        public XmlCDataSectionDoCSV IBAN { get; set; }

        /// <summary>
        /// Numer zewnętrzny
        /// </summary>
        [System.Xml.Serialization.XmlElement("KARTA_KR", typeof(XmlCDataSectionDoCSV), Order = 43)]
        [XmlIgnore]
        public XmlCDataSectionDoCSV KARTA_KR { get; set; }

        /// <summary>
        /// Numer wewnętrzny
        /// </summary>
        [System.Xml.Serialization.XmlElement("KARTA_KR_NUMER", typeof(XmlCDataSectionDoCSV), Order = 44)]
        [XmlIgnore]
        public XmlCDataSectionDoCSV KARTA_KR_NUMER { get; set; }

        [System.Xml.Serialization.XmlElement("KARTA_KR_DW", typeof(XmlCDataSectionDoCSV), Order = 45)]
        [XmlIgnore]
        public XmlCDataSectionDoCSV KARTA_KR_DW { get; set; }

        [System.Xml.Serialization.XmlElement("KATEGORIA", typeof(XmlCDataSectionDoCSV), Order = 46)]
        [XmlIgnore]
        public XmlCDataSectionDoCSV KATEGORIA { get; set; }

        /// <summary>
        /// # Dodatkowa możliwość nadawania kategorii dokumentowi w podstawowej wersji (standard składa się z 5 poziomów) - przykład: jesli poniższy parametr to 'Nowa kategoria', to zostanie sprawdzony standard kategorii faktury z 5 poziomami: jeżeli istnieje, zostanie przypisany dokument dopiero wtedy, gdy okaże się, że taki standard nie istnieje, zostanie sprawdzony standard kategorii dokumentu z kolejnymi poziomami, czyli szukane będzie 'Nowa kategoria' i zostanie zwrócony odpowiedź, czy taki standard istnieje,
        /// </summary>
        [System.Xml.Serialization.XmlElement("KATEGORIA_ID", typeof(XmlCDataSectionDoCSV), Order = 47)]
        [XmlIgnore]
        public XmlCDataSectionDoCSV KATEGORIA_ID { get; set; }

        /// <summary>
        /// OPIS is the one member after DODATKOWE that is written, so in the output it follows
        /// DODATKOWE directly even though its Order is 48.
        /// </summary>
        [System.Xml.Serialization.XmlElement("OPIS", typeof(XmlCDataSectionDoCSV), Order = 48)]
        public XmlCDataSectionDoCSV OPIS { get; set; }

        /// <summary>
        /// Re-enabling KONTO or KWOTY_DODATKOWE would append them after OPIS, at Order 49 and 50.
        /// </summary>
        [System.Xml.Serialization.XmlElement("KONTO", typeof(XmlCDataSectionDoCSV), Order = 49)]
        [XmlIgnore]
        public XmlCDataSectionDoCSV KONTO { get; set; }
        
        /// <summary>
        /// Uses the v3 PozycjaKd type with its full name. Ignored by the serializer.
        /// </summary>
        [System.Xml.Serialization.XmlElement("KWOTY_DODATKOWE", typeof(ListEksportCSV<SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly.PozycjaKd>), Order = 50)]
        [XmlIgnore]
        public ListEksportCSV<SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly.PozycjaKd> KWOTY_DODATKOWE { get; set; }
    }
}
