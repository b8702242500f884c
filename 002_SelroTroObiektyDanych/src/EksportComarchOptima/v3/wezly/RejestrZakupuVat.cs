namespace SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly
{
    using System.Xml;
    using System.Xml.Serialization;
    using SelroTro.ObiektyDanych.EksportComarchOptima;
    using SelroTro.ObiektyDanych.EksportComarchOptima.v2.wezly;
    
    /// <summary>
    /// Element order in the XML follows the Order values, not the order of declaration. Order 11 is
    /// unused and the gap is allowed. Once any member has an Order, every serialized member of the
    /// class needs one, so a new property must get an Order too or serialization throws.
    /// </summary>
    [System.Xml.Serialization.XmlType("REJESTR_ZAKUPU_VAT")]
    public class RejestrZakupuVat
    {
        /// <summary>
        /// przykład wartości to "SERWIS:671"   wartość domyślna: "{IMPORT}"
        /// (global) identyfikator faktury z systemu zewnętrznego. Pole jest
        /// polem pustym lub musi mieć format „żródło: identyfikator dokumentu”.
        /// </summary>
        [System.Xml.Serialization.XmlElement("ID_ZRODLA", typeof(XmlCDataSectionDoCSV), Order = 1)]
        public XmlCDataSectionDoCSV ID_ZRODLA { get; set; }
        
        /// <summary>
        /// Nazwa modułu księgi, gdzie znajduje się faktura.
        /// </summary>
        [System.Xml.Serialization.XmlElement("MODUL", typeof(string), Order = 2)]
        public string MODUL { get; set; }
        
        /// <summary>
        /// Nazwa rejestru VAT na fakturze
        /// </summary>
        [System.Xml.Serialization.XmlElement("REJESTR", typeof(XmlCDataSectionDoCSV), Order = 3)]
        public XmlCDataSectionDoCSV REJESTR { get; set; }
        
        /// <summary>
        /// Data wystawienia faktury. Pole wymagane. Format: RRRR-MM-DD (czyli: 2010-12-31)
        /// </summary>
        [System.Xml.Serialization.XmlElement("DATA_WYSTAWIENIA", typeof(XmlCDataSectionDoCSV), Order = 4)]
        public XmlCDataSectionDoCSV DATA_WYSTAWIENIA { get; set; }
        
        /// <summary>
        /// Data zakupu - data z faktury
        /// </summary>

        [System.Xml.Serialization.XmlElement("DATA_ZAKUPU", typeof(XmlCDataSectionDoCSV), Order = 5)]
        public XmlCDataSectionDoCSV DATA_ZAKUPU { get; set; } 

        /// <summary>
        /// Written as CDATA like the other date fields. A null property is left out of the XML
        /// entirely.
        /// </summary>
        [System.Xml.Serialization.XmlElement("DATA_WPLYWU", typeof(XmlCDataSectionDoCSV), Order = 6)]
        public XmlCDataSectionDoCSV DATA_WPLYWU { get; set; }

        /// <summary>
        /// Payment due date, written in the same CDATA form as the other dates.
        /// </summary>
        [System.Xml.Serialization.XmlElement("TERMIN", typeof(XmlCDataSectionDoCSV), Order = 7)]
        public XmlCDataSectionDoCSV TERMIN { get; set; }
        
        /// <summary>
        /// Invoice number. Text fields use XmlCDataSectionDoCSV so the same value can go into both
        /// the XML and a CSV line.
        /// </summary>
        [System.Xml.Serialization.XmlElement("NUMER", typeof(XmlCDataSectionDoCSV), Order = 8)]
        public XmlCDataSectionDoCSV NUMER { get; set; }
        
        /// <summary>
        /// Czy dokument jest dokumentem korekty
        /// </summary>        
        [System.Xml.Serialization.XmlElement("KOREKTA", typeof(string), Order = 9)]
        public string KOREKTA { get; set; }

        /// <summary>
        /// Number of the document being corrected. It is written whenever it is set, whatever
        /// KOREKTA says.
        /// </summary>
        [System.Xml.Serialization.XmlElement("KOREKTA_NUMER", typeof(XmlCDataSectionDoCSV), Order = 10)]
        public XmlCDataSectionDoCSV KOREKTA_NUMER { get; set; }
              
        
        /// <summary>
        /// 1 jeśli dowód wewnętrzny (tak/nie)
        /// </summary>
        [System.Xml.Serialization.XmlElement("WEWNETRZNA", typeof(string), Order = 12)]
        public string WEWNETRZNA { get; set; }
        
        /// <summary>
        /// XmlIgnore takes precedence over XmlElement, so this property never reaches the XML. The
        /// element name and Order only matter if XmlIgnore is removed.
        /// </summary>
        [System.Xml.Serialization.XmlElement("FISKALNA", typeof(string), Order = 13)]
        [XmlIgnore]
        public string FISKALNA { get; set; }
        
        /// <summary>
        /// Not serialized because of XmlIgnore. Its Order 14 is kept so the sequence stays
        /// consistent if it is re-enabled.
        /// </summary>
        [System.Xml.Serialization.XmlElement("DETALICZNA", typeof(string), Order = 14)]
        [XmlIgnore]
        public string DETALICZNA { get; set; }
        
        /// <summary>
        /// TAK/NIE - czy faktura jest eksportowa
        /// </summary>
        [System.Xml.Serialization.XmlElement("EKSPORT", typeof(string), Order = 15)]
        public string EKSPORT { get; set; }    
        
        /// <summary>
        /// TAK/NIE - Czy faktura jest fakturą finalną (jeżeli używane są faktury końcowe)
        /// </summary>
        [XmlIgnore]
        [System.Xml.Serialization.XmlElement("FINALNY", typeof(string), Order = 16)]
        public string FINALNY { get; set; }
              
        /// <summary>
        /// TAK/NIE. Nie zostanie to wykorzystanie - zostanie użyte pole kontrahent.
        /// </summary>
        [System.Xml.Serialization.XmlElement("PODATNIK_CZYNNY", typeof(string), Order = 17)]
        [XmlIgnore]
        public string PODATNIK_CZYNNY { get; set; }
        
        /// <summary>
        /// TAK/NIE. Nie zostanie to wykorzystanie - zostanie użyte pole kontrahent.
        /// </summary>
        [System.Xml.Serialization.XmlElement("ROLNIK", typeof(string), Order = 18)]
        [XmlIgnore]
        public string ROLNIK { get; set; }
        
        /// <summary>
        /// identyfikator podatkowy podmiotu.
        /// </summary>
        [System.Xml.Serialization.XmlElement("IDENTYFIKATOR_KSIEGOWY", typeof(XmlCDataSectionDoCSV), Order = 19)]
        public XmlCDataSectionDoCSV IDENTYFIKATOR_KSIEGOWY { get; set; }
        
        /// <summary>
        /// ODBIORCA | NABYWCA
        /// </summary>
        [System.Xml.Serialization.XmlElement("TYP_PODMIOTU", typeof(string), Order = 20)]
        public string TYP_PODMIOTU { get; set; }
        
        /// <summary>
        /// The party's code. It sits between TYP_PODMIOTU and PODMIOT_ID in the output.
        /// </summary>
        [System.Xml.Serialization.XmlElement("PODMIOT", typeof(XmlCDataSectionDoCSV), Order = 21)]
        public XmlCDataSectionDoCSV PODMIOT { get; set; }
        
        /// <summary>
        /// Przykład formatu identyfikatora: 678
        /// </summary>
        [System.Xml.Serialization.XmlElement("PODMIOT_ID", typeof(XmlCDataSectionDoCSV), Order = 22)]
        public XmlCDataSectionDoCSV PODMIOT_ID { get; set; }
                
        /// <summary>
        /// Nazwa podmiotu - wymagana. Nazwa podmiotu, która zostanie wykorzystana podczas generowania nowego wpisu w nagłówku definicji kontrahenta
        /// </summary>
        [System.Xml.Serialization.XmlElement("NAZWA1", typeof(XmlCDataSectionDoCSV), Order = 23)]
        public XmlCDataSectionDoCSV NAZWA1 { get; set; }

        /// <summary>
        /// Second and third name lines continue NAZWA1 and are optional.
        /// </summary>
        [System.Xml.Serialization.XmlElement("NAZWA2", typeof(XmlCDataSectionDoCSV), Order = 24)]
        public XmlCDataSectionDoCSV NAZWA2 { get; set; }

        /// <summary>
        /// Same as NAZWA2. A null value produces no element.
        /// </summary>
        [System.Xml.Serialization.XmlElement("NAZWA3", typeof(XmlCDataSectionDoCSV), Order = 25)]
        public XmlCDataSectionDoCSV NAZWA3 { get; set; }

        /// <summary>
        /// NIP
        /// </summary>
        [System.Xml.Serialization.XmlElement("NIP_KRAJ", typeof(XmlCDataSectionDoCSV), Order = 26)]
        public XmlCDataSectionDoCSV NIP_KRAJ { get; set; }
        
        /// <summary>
        /// Tax number without the country prefix, which goes in NIP_KRAJ.
        /// </summary>
        [System.Xml.Serialization.XmlElement("NIP", typeof(XmlCDataSectionDoCSV), Order = 27)]
        public XmlCDataSectionDoCSV NIP { get; set; }
        
        /// <summary>
        /// Address block: KRAJ through POCZTA keep Orders 28 to 37. ZapisKb uses the same numbering
        /// for the same elements.
        /// </summary>
        [System.Xml.Serialization.XmlElement("KRAJ", typeof(XmlCDataSectionDoCSV), Order = 28)]
        public XmlCDataSectionDoCSV KRAJ { get; set; }
        
        /// <summary>
        /// Plain CDATA text; the value is not checked here.
        /// </summary>
        [System.Xml.Serialization.XmlElement("WOJEWODZTWO", typeof(XmlCDataSectionDoCSV), Order = 29)]
        public XmlCDataSectionDoCSV WOJEWODZTWO { get; set; }
        
        /// <summary>
        /// Plain CDATA text; the value is not checked here.
        /// </summary>
        [System.Xml.Serialization.XmlElement("POWIAT", typeof(XmlCDataSectionDoCSV), Order = 30)]
        public XmlCDataSectionDoCSV POWIAT { get; set; }
        
        /// <summary>
        /// Plain CDATA text; the value is not checked here.
        /// </summary>
        [System.Xml.Serialization.XmlElement("GMINA", typeof(XmlCDataSectionDoCSV), Order = 31)]
        public XmlCDataSectionDoCSV GMINA { get; set; }
        
        /// <summary>
        /// Street only. The house and unit numbers go in the next two elements.
        /// </summary>
        [System.Xml.Serialization.XmlElement("ULICA", typeof(XmlCDataSectionDoCSV), Order = 32)]
        public XmlCDataSectionDoCSV ULICA { get; set; }
        
        /// <summary>
        /// Kept as text so values like "12A" pass through unchanged.
        /// </summary>
        [System.Xml.Serialization.XmlElement("NR_DOMU", typeof(XmlCDataSectionDoCSV), Order = 33)]
        public XmlCDataSectionDoCSV NR_DOMU { get; set; }
        
        /// <summary>
        /// Optional. A null value leaves the element out.
        /// </summary>
        [System.Xml.Serialization.XmlElement("NR_LOKALU", typeof(XmlCDataSectionDoCSV), Order = 34)]
        public XmlCDataSectionDoCSV NR_LOKALU { get; set; }
        
        /// <summary>
        /// City, as part of the address block.
        /// </summary>
        [System.Xml.Serialization.XmlElement("MIASTO", typeof(XmlCDataSectionDoCSV), Order = 35)]
        public XmlCDataSectionDoCSV MIASTO { get; set; }
        
        /// <summary>
        /// Postal code, kept as text so its formatting is preserved.
        /// </summary>
        [System.Xml.Serialization.XmlElement("KOD_POCZTOWY", typeof(XmlCDataSectionDoCSV), Order = 36)]
        public XmlCDataSectionDoCSV KOD_POCZTOWY { get; set; }
        
        /// <summary>
        /// Post office name. It may differ from MIASTO.
        /// </summary>
        [System.Xml.Serialization.XmlElement("POCZTA", typeof(XmlCDataSectionDoCSV), Order = 37)]
        public XmlCDataSectionDoCSV POCZTA { get; set; }
        
        /// <summary>
        /// Excluded from this register by XmlIgnore, although ZapisKb does serialize DODATKOWE.
        /// </summary>
        [System.Xml.Serialization.XmlElement("DODATKOWE", typeof(XmlCDataSectionDoCSV), Order = 38)]
        [XmlIgnore]
        public XmlCDataSectionDoCSV DODATKOWE { get; set; }
        
        /// <summary>
        /// Ważne zarówno dla vat ue, jak i pit-ów: prosimy o pominięcie wartości w przypadku podmiotów takich jak firmy, towarzystwa ubezpieczeniowe, przedsiębiorstwa, fundacje itd. 
        /// </summary>
        [System.Xml.Serialization.XmlElement("PESEL", typeof(XmlCDataSectionDoCSV), Order = 39)]
        [XmlIgnore]
        public XmlCDataSectionDoCSV PESEL { get; set; }
        
        /// <summary>
        /// Ignored by the serializer, like the other ZALICZKOBIORCA fields.
        /// </summary>
        [System.Xml.Serialization.XmlElement("TYP_ZALICZKOBIORCY", typeof(XmlCDataSectionDoCSV), Order = 40)]
        [XmlIgnore]
        public XmlCDataSectionDoCSV TYP_ZALICZKOBIORCY {get;set;}
        
        /// <summary>
        /// Ignored by the serializer.
        /// </summary>
        [System.Xml.Serialization.XmlElement("ZALICZKOBIORCA", typeof(XmlCDataSectionDoCSV), Order = 41)]
        [XmlIgnore]
        public XmlCDataSectionDoCSV ZALICZKOBIORCA { get; set; }
        
        /// <summary>
        /// W formacie 678844
        /// </summary>
        [System.Xml.Serialization.XmlElement("ZALICZKOBIORCA_ID", typeof(XmlCDataSectionDoCSV), Order = 42)]
        [XmlIgnore]
        public XmlCDataSectionDoCSV ZALICZKOBIORCA_ID { get; set; }
        
        /// <summary>
        /// Ignored by the serializer. Only the description on KATEGORIA_ID documents its meaning.
        /// </summary>
        [System.Xml.Serialization.XmlElement("KATEGORIA", typeof(XmlCDataSectionDoCSV), Order = 43)]
        [XmlIgnore]
        public XmlCDataSectionDoCSV KATEGORIA { get; set; }
        
        /// <summary>
        /// # Dodatkowa możliwość nadawania kategorii dokumentowi w podstawowej wersji (standard składa się z 5 poziomów) - przykład: jesli poniższy parametr to 'Nowa kategoria', to zostanie sprawdzony standard kategorii faktury z 5 poziomami: jeżeli istnieje, zostanie przypisany dokument dopiero wtedy, gdy okaże się, że taki standard nie istnieje, zostanie sprawdzony standard kategorii dokumentu z kolejnymi poziomami, czyli szukane będzie 'Nowa kategoria' i zostanie zwrócony odpowiedź, czy taki standard istnieje,
        /// </summary>
        [System.Xml.Serialization.XmlElement("KATEGORIA_ID", typeof(XmlCDataSectionDoCSV), Order = 44)]
        [XmlIgnore]
        public XmlCDataSectionDoCSV KATEGORIA_ID { get; set; }
        
        /// <summary>
        /// Opis faktury (zostanie wpisany w pole 'Opis' w fakturze)
        /// </summary>
        [System.Xml.Serialization.XmlElement("OPIS", typeof(XmlCDataSectionDoCSV), Order = 45)]
        [XmlIgnore]
        public XmlCDataSectionDoCSV OPIS { get; set; }
        
        
        /// <summary>
        /// Payment method by name. FORMA_PLATNOSCI_ID, which follows it, holds the identifier form.
        /// </summary>
        [System.Xml.Serialization.XmlElement("FORMA_PLATNOSCI", typeof(XmlCDataSectionDoCSV), Order = 46)]
        public XmlCDataSectionDoCSV FORMA_PLATNOSCI { get; set; }
        
        /// <summary>
        /// Identifier of the payment method, written right after its name.
        /// </summary>
        [System.Xml.Serialization.XmlElement("FORMA_PLATNOSCI_ID", typeof(XmlCDataSectionDoCSV), Order = 47)]
        public XmlCDataSectionDoCSV FORMA_PLATNOSCI_ID { get; set; }
        
        /// <summary>
        /// # 1 jeśli faktura ma wykazać w deklaracji
        /// </summary>
        [System.Xml.Serialization.XmlElement("DEKLARACJA_VAT7", typeof(XmlCDataSectionDoCSV), Order = 48)]
        public XmlCDataSectionDoCSV DEKLARACJA_VAT7 { get; set; }

        /// <summary>
        /// 1 jeśli faktura ma wykazać w VAT UE (tak/nie)
        /// </summary>
        [System.Xml.Serialization.XmlElement("DEKLARACJA_VATUE", typeof(XmlCDataSectionDoCSV), Order = 49)]
        public XmlCDataSectionDoCSV DEKLARACJA_VATUE { get; set; }
                
        /// <summary>
        /// Symbol waluty, np. USD
        /// </summary>
        [System.Xml.Serialization.XmlElement("WALUTA", typeof(XmlCDataSectionDoCSV), Order = 50)]
        public XmlCDataSectionDoCSV WALUTA { get; set; }
        
        /// <summary>
        /// Exchange rate, kept as text, so its formatting is whatever the caller supplies.
        /// </summary>
        [System.Xml.Serialization.XmlElement("KURS_WALUTY", typeof(XmlCDataSectionDoCSV), Order = 51)]
        public XmlCDataSectionDoCSV KURS_WALUTY { get; set; }
        
        /// <summary>
        /// niewymagane
        /// </summary>
        [System.Xml.Serialization.XmlElement("NOTOWANIE_WALUTY_ILE", typeof(decimal), Order = 52)]
        public decimal NOTOWANIE_WALUTY_ILE { get; set; }
        
        /// <summary>
        /// niewymagane
        /// </summary>
        [System.Xml.Serialization.XmlElement("NOTOWANIE_WALUTY_ZA_ILE", typeof(decimal), Order = 53)]
        public decimal NOTOWANIE_WALUTY_ZA_ILE { get; set; }

        /// <summary>
        /// Przykład: 2018-05-01
        /// </summary>
        [System.Xml.Serialization.XmlElement("DATA_KURSU", typeof(XmlCDataSectionDoCSV), Order = 54)]
        public XmlCDataSectionDoCSV DATA_KURSU { get; set; }
        
        /// <summary>
        /// Kurs, po którym zostaną zaksięgowane obroty w księgach VAT (+, -) w walucie podstawowej. Umożliwi to ponowne wyliczenie wartości PLN z wartości walutowej obrotów w księgach VAT.
        /// </summary>
        [System.Xml.Serialization.XmlElement("KURS_DO_KSIEGOWANIA", typeof(string), Order = 55)]
        public string KURS_DO_KSIEGOWANIA { get; set; }
        
        /// <summary>
        /// Second rate set: KURS_WALUTY_2 through DATA_KURSU_2 mirror Orders 51 to 54.
        /// </summary>
        [System.Xml.Serialization.XmlElement("KURS_WALUTY_2", typeof(XmlCDataSectionDoCSV), Order = 56)]
        public XmlCDataSectionDoCSV KURS_WALUTY_2 { get; set; }
        
        /// <summary>
        /// niewymagane
        /// </summary>
        [System.Xml.Serialization.XmlElement("NOTOWANIE_WALUTY_ILE_2", typeof(decimal), Order = 57)]
        public decimal NOTOWANIE_WALUTY_ILE_2 { get; set; }
        
        /// <summary>
        /// niewymagane
        /// </summary>
        [System.Xml.Serialization.XmlElement("NOTOWANIE_WALUTY_ZA_ILE_2", typeof(decimal), Order = 58)]
        public decimal NOTOWANIE_WALUTY_ZA_ILE_2 { get; set; }
        
        /// <summary>
        /// Data wiersza kursu, np. 2010-01-01
        /// </summary>
        [System.Xml.Serialization.XmlElement("DATA_KURSU_2", typeof(XmlCDataSectionDoCSV), Order = 59)]
        public XmlCDataSectionDoCSV DATA_KURSU_2 { get; set; }
        
        /// <summary>
        /// Written as a plain string, not CDATA. The value is not checked here.
        /// </summary>
        [System.Xml.Serialization.XmlElement("PLATNOSC_VAT_W_PLN", typeof(string), Order = 60)]
        public string PLATNOSC_VAT_W_PLN { get; set; }
        
        /// <summary>
        /// Kwota akcyzy na węgiel (+ - w zależności od transakcji
        /// </summary>
        [System.Xml.Serialization.XmlElement("AKCYZA_NA_WEGIEL", typeof(decimal), Order = 61)]
        public decimal AKCYZA_NA_WEGIEL { get; set; }
        
        /// <summary>
        /// Plain string element, written after AKCYZA_NA_WEGIEL.
        /// </summary>
        [System.Xml.Serialization.XmlElement("AKCYZA_NA_WEGIEL_KOLUMNA_KPR", typeof(string), Order = 62)]
        public string AKCYZA_NA_WEGIEL_KOLUMNA_KPR { get; set; }
        
        /// <summary>
        /// Each ListEksportCSV item becomes its own POZYCJE element. A null list writes nothing.
        /// </summary>
        [System.Xml.Serialization.XmlElement("POZYCJE", typeof(ListEksportCSV<PozycjaZakup>), Order = 63)]
        public ListEksportCSV<PozycjaZakup> POZYCJE { get; set; }
        
        /// <summary>
        /// Ignored by the serializer, so additional amounts are never exported for this register.
        /// </summary>
        [System.Xml.Serialization.XmlElement("KWOTYDODATKOWE", typeof(ListEksportCSV<PozycjaKd>), Order = 64)]
        [XmlIgnore]
        public ListEksportCSV<PozycjaKd> KWOTYDODATKOWE { get; set; }
        
        /// <summary>
        /// Payments list, serialized like POZYCJE.
        /// </summary>
        [System.Xml.Serialization.XmlElement("PLATNOSCI", typeof(ListEksportCSV<Platnosc>), Order = 65)]
        public ListEksportCSV<Platnosc> PLATNOSCI { get; set; }
        
        /// <summary>
        /// Attributes list, the last element of the register.
        /// </summary>
        [System.Xml.Serialization.XmlElement("ATRYBUTY", typeof(ListEksportCSV<Atrybut>), Order = 66)]
        public ListEksportCSV<Atrybut> ATRYBUTY { get; set; }
    }
}
