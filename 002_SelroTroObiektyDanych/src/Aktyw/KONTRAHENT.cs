/*
 * Classes shaped for XmlSerializer to read and write contractor, VAT register line and payment
 * nodes in a fixed element order. A text that must appear as CDATA keeps its value in a public
 * string field marked XmlIgnore, with an XmlCDataSection property over it. On writing, the getter
 * wraps the string in a new CDATA node; on reading, the setter copies the node's Value back into
 * the string. Plain strings, numbers and nested objects are serialized directly, and each list
 * becomes repeated elements named after the list.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace SelroTro.ObiektyDanych.Aktyw
{
    /// <summary>
    /// A contractor; elements and order as the v3 Kontrahent node (texts as CDATA).
    /// </summary>
    public class KONTRAHENT
    {
        /// <summary>
        /// These strings are the values the program reads and sets. XmlIgnore stops them from also
        /// being written as plain elements next to their CDATA properties.
        /// </summary>
        [XmlIgnore]
        public string _id_zrodla;
        [XmlIgnore]
        public string _akronim;
        [XmlIgnore]
        public string _zezwolenie;
        [XmlIgnore]
        public string _opis;
        [XmlIgnore]
        public string _kontoodb;
        [XmlIgnore]
        public string _kontodost;
        [XmlIgnore]
        public string _forma_platnosci;
        [XmlIgnore]
        public string _kod_transakcji;
        [XmlIgnore]
        public string _KRAJ_ISO;

        /// <summary>
        /// Order fixes the position of the element. XmlSerializer rejects a type where some
        /// serialized members carry Order and others do not, so a new member needs an Order, and
        /// the numbers give the output sequence.
        /// </summary>
        [XmlElement("ID_ZRODLA", typeof(XmlCDataSection), Order = 1)]
        public XmlCDataSection ID_ZRODLA
        {
            // The new XmlDocument only serves as a factory for the CDATA node, and the node is not
            // attached to any document tree.
            get { return new XmlDocument().CreateCDataSection(_id_zrodla); }
            // On reading, the serializer passes in the parsed node, and only its text is kept.
            set { _id_zrodla = value.Value; }
        }

        [XmlElement("AKRONIM", typeof(XmlCDataSection), Order = 2)]
        public XmlCDataSection AKRONIM
        {
            get { return new XmlDocument().CreateCDataSection(_akronim); }
            set { _akronim = value.Value; }
        }

        [XmlElement("ZEZWOLENIE", typeof(XmlCDataSection), Order = 3)]
        public XmlCDataSection ZEZWOLENIE
        {
            get { return new XmlDocument().CreateCDataSection(_zezwolenie); }
            set { _zezwolenie = value.Value; }
        }

        [XmlElement("OPIS", typeof(XmlCDataSection), Order = 4)]
        public XmlCDataSection OPIS
        {
            get { return new XmlDocument().CreateCDataSection(_opis); }
            set { _opis = value.Value; }
        }

        /// <summary>
        /// Plain string elements are written as escaped text, not as CDATA, and a null string
        /// leaves the element out.
        /// </summary>
        [XmlElement("CHRONIONY", Order = 5)]
        public string CHRONIONY;

        [XmlElement("RODZAJ", Order = 6)]
        public string RODZAJ;

        [XmlElement("EKSPORT", Order = 7)]
        public string EKSPORT;

        [XmlElement("FINALNY", Order = 8)]
        public string FINALNY;

        [XmlElement("PLATNIK_VAT", Order = 9)]
        public string PLATNIK_VAT;

        [XmlElement("MEDIALNY", Order = 10)]
        public string MEDIALNY;

        [XmlElement("POWIAZANY_UOV", Order = 11)]
        public string POWIAZANY_UOV;

        [XmlElement("NIEAKTYWNY", Order = 12)]
        public string NIEAKTYWNY;

        [XmlElement("ROLNIK", Order = 13)]
        public string ROLNIK;

        [XmlElement("KONTOODB", typeof(XmlCDataSection), Order = 14)]
        public XmlCDataSection KONTOODB
        {
            get { return new XmlDocument().CreateCDataSection(_kontoodb); }
            set { _kontoodb = value.Value; }
        }

        [XmlElement("KONTODOST", typeof(XmlCDataSection), Order = 15)]
        public XmlCDataSection KONTODOST
        {
            get { return new XmlDocument().CreateCDataSection(_kontodost); }
            set { _kontodost = value.Value; }
        }

        [XmlElement("FORMA_PLATNOSCI", typeof(XmlCDataSection), Order = 16)]
        public XmlCDataSection FORMA_PLATNOSCI
        {
            get { return new XmlDocument().CreateCDataSection(_forma_platnosci); }
            set { _forma_platnosci = value.Value; }
        }

        [XmlElement("FORMA_PLATNOSCI_ID", Order = 17)]
        public string FORMA_PLATNOSCI_ID;

        /// <summary>
        /// Value-type fields are always written, so an unset MAX_ZWLOKA still appears as 0.
        /// </summary>
        [XmlElement("MAX_ZWLOKA", Order = 18)]
        public int MAX_ZWLOKA;

        [XmlElement("CENY", Order = 19)]
        public string CENY;

        [XmlElement("JEST_LIMIT_KREDYTU", Order = 20)]
        public string JEST_LIMIT_KREDYTU;

        /// <summary>
        /// Decimals are written in invariant form, so 1500.5 is written as 1500.5 whatever the
        /// thread's culture.
        /// </summary>
        [XmlElement("LIMIT_KREDYTU", Order = 21)]
        public decimal LIMIT_KREDYTU;

        [XmlElement("NIE_PODLEGA_ROZLICZENIU", Order = 22)]
        public string NIE_PODLEGA_ROZLICZENIU;

        [XmlElement("UPUST", Order = 23)]
        public decimal UPUST;

        [XmlElement("INFORMACJE", Order = 24)]
        public string INFORMACJE;

        [XmlElement("INDYWIDUALNY_TERMIN", Order = 25)]
        public string INDYWIDUALNY_TERMIN;

        [XmlElement("TERMIN", Order = 26)]
        public int TERMIN;

        [XmlElement("KAUCJE_PLATNOSCI", Order = 27)]
        public string KAUCJE_PLATNOSCI;

        [XmlElement("KAUCJE_TERMIN", Order = 28)]
        public int KAUCJE_TERMIN;

        [XmlElement("KOD_TRANSAKCJI", typeof(XmlCDataSection), Order = 29)]
        public XmlCDataSection KOD_TRANSAKCJI
        {
            get { return new XmlDocument().CreateCDataSection(_kod_transakcji); }
            set { _kod_transakcji = value.Value; }
        }

        [XmlElement("BLOKADA_DOKUMENTOW", Order = 30)]
        public string BLOKADA_DOKUMENTOW;

        /// <summary>
        /// The getter reads _KRAJ_ISO, so code that sets the country must use that field.
        /// </summary>
        [XmlElement("KRAJ_ISO", typeof(XmlCDataSection), Order = 31)]
        public XmlCDataSection KRAJ_ISO
        {
            get { return new XmlDocument().CreateCDataSection(_KRAJ_ISO); }
            set { _KRAJ_ISO = value.Value; }
        }

        [XmlElement("LIMIT_PRZETERMINOWANY", Order = 32)]
        public string LIMIT_PRZETERMINOWANY;

        [XmlElement("LIMIT_PRZETERMINOWANY_WARTOSC", Order = 33)]
        public decimal LIMIT_PRZETERMINOWANY_WARTOSC;

        /// <summary>
        /// A null OPIEKUN omits the element; otherwise its members are written as child elements
        /// inside OPIEKUN.
        /// </summary>
        [XmlElement("OPIEKUN", Order = 34)]
        public OPIEKUN OPIEKUN;

        /// <summary>
        /// XmlElement on a list writes each item as its own ADRESY element with no wrapper. Two
        /// addresses give two sibling ADRESY elements, and a null or empty list writes none.
        /// </summary>
        [XmlElement("ADRESY", Order = 35)]
        public List<ADRES> ADRESY;

        [XmlElement("GRUPA", Order = 36)]
        public List<GRUPA> GRUPA;

        [XmlElement("PRZEDSTAWICIELE", Order = 37)]
        public List<PRZEDSTAWICIEL> PRZEDSTAWICIELE;

        /// <summary>
        /// ODBIORCA_ODB has no members, so each item in this list is written as an empty ODBIORCY
        /// element.
        /// </summary>
        [XmlElement("ODBIORCY", Order = 38)]
        public List<ODBIORCA_ODB> ODBIORCY;

        [XmlElement("ATRYBUTY", Order = 39)]
        public List<ATRYBUT> ATRYBUTY;

        [XmlElement("KNT_RACHUNKI", Order = 40)]
        public List<KNT_RACHUNEK> KNT_RACHUNKI;
    }

    /// <summary>
    /// A VAT register line; elements as the v3 PozycjaSprzedaz node.
    /// </summary>
    public class POZYCJA
    {
        /// <summary>
        /// _katagoria_pos backs KATEGORIA_POS; the field and the element are spelled differently,
        /// so look the field up by its own name.
        /// </summary>
        [XmlIgnore]
        public string _katagoria_pos;
        [XmlIgnore]
        public string _kolumna_kpr;
        [XmlIgnore]
        public string _kolumna_ryczalt;
        [XmlIgnore]
        public string _opis_poz;

        [XmlElement("KATEGORIA_POS", typeof(XmlCDataSection), Order = 1)]
        public XmlCDataSection KATEGORIA_POS
        {
            get { return new XmlDocument().CreateCDataSection(_katagoria_pos); }
            set { _katagoria_pos = value.Value; }
        }

        /// <summary>
        /// STAWKA_VAT is a decimal and is always written, so a rate of 0 still appears as 0.
        /// </summary>
        [XmlElement("STAWKA_VAT", Order = 2)]
        public decimal STAWKA_VAT;

        [XmlElement("STATUS_VAT", Order = 3)]
        public string STATUS_VAT;

        [XmlElement("NETTO", Order = 4)]
        public decimal NETTO;

        [XmlElement("VAT", Order = 5)]
        public decimal VAT;

        /// <summary>
        /// The SYS and SYS2 amounts are separate values; nothing in this class derives them from
        /// NETTO or VAT.
        /// </summary>
        [XmlElement("NETTO_SYS", Order = 6)]
        public decimal NETTO_SYS;

        [XmlElement("VAT_SYS", Order = 7)]
        public decimal VAT_SYS;

        [XmlElement("NETTO_SYS2", Order = 8)]
        public decimal NETTO_SYS2;

        [XmlElement("VAT_SYS2", Order = 9)]
        public decimal VAT_SYS2;

        [XmlElement("RODZAJ_SPRZEDAZY", Order = 10)]
        public string RODZAJ_SPRZEDAZY;

        [XmlElement("UWZ_W_PROPORCJI", Order = 11)]
        public string UWZ_W_PROPORCJI;

        [XmlElement("KOLUMNA_KPR", typeof(XmlCDataSection), Order = 12)]
        public XmlCDataSection KOLUMNA_KPR
        {
            get { return new XmlDocument().CreateCDataSection(_kolumna_kpr); }
            set { _kolumna_kpr = value.Value; }
        }

        [XmlElement("KOLUMNA_RYCZALT", typeof(XmlCDataSection), Order = 13)]
        public XmlCDataSection KOLUMNA_RYCZALT
        {
            get { return new XmlDocument().CreateCDataSection(_kolumna_ryczalt); }
            set { _kolumna_ryczalt = value.Value; }
        }

        [XmlElement("OPIS_POZ", typeof(XmlCDataSection), Order = 14)]
        public XmlCDataSection OPIS_POZ
        {
            get { return new XmlDocument().CreateCDataSection(_opis_poz); }
            set { _opis_poz = value.Value; }
        }
    }

    /// <summary>
    /// A payment of a VAT register document; elements as the v3 Platnosc node.
    /// </summary>
    public class PLATNOSC
    {
        /// <summary>
        /// Dates and the exchange rate are kept as strings behind CDATA, so they are written in
        /// whatever format the caller stored; this class parses nothing.
        /// </summary>
        [XmlIgnore]
        public string _termin_plat;
        /// <summary>
        /// The getter and setter of FORMA_PLATNOSCI_PLAT use this spelling of the field.
        /// </summary>
        [XmlIgnore]
        public string _forma_paltnosci_plat;
        [XmlIgnore]
        public string _waluta_plat;
        [XmlIgnore]
        public string _kurs_waluty_plat;
        [XmlIgnore]
        public string _konto;
        [XmlIgnore]
        public string _data_kursu_plat;
        [XmlIgnore]
        public string _waluta_dok;

        /// <summary>
        /// ID_ZRODLA_PLAT is a plain element, unlike the contractor's ID_ZRODLA, which is written
        /// as CDATA.
        /// </summary>
        [XmlElement("ID_ZRODLA_PLAT", Order = 1)]
        public string ID_ZRODLA_PLAT;

        [XmlElement("TERMIN_PLAT", typeof(XmlCDataSection), Order = 2)]
        public XmlCDataSection TERMIN_PLAT
        {
            get { return new XmlDocument().CreateCDataSection(_termin_plat); }
            set { _termin_plat = value.Value; }
        }

        [XmlElement("FORMA_PLATNOSCI_PLAT", typeof(XmlCDataSection), Order = 3)]
        public XmlCDataSection FORMA_PLATNOSCI_PLAT
        {
            get { return new XmlDocument().CreateCDataSection(_forma_paltnosci_plat); }
            set { _forma_paltnosci_plat = value.Value; }
        }

        [XmlElement("WALUTA_PLAT", typeof(XmlCDataSection), Order = 4)]
        public XmlCDataSection WALUTA_PLAT
        {
            get { return new XmlDocument().CreateCDataSection(_waluta_plat); }
            set { _waluta_plat = value.Value; }
        }

        [XmlElement("KURS_WALUTY_PLAT", typeof(XmlCDataSection), Order = 5)]
        public XmlCDataSection KURS_WALUTY_PLAT
        {
            get { return new XmlDocument().CreateCDataSection(_kurs_waluty_plat); }
            set { _kurs_waluty_plat = value.Value; }
        }

        /// <summary>
        /// Both quotation decimals are written as given; nothing here checks them against
        /// KURS_WALUTY_PLAT or computes KWOTA_PLN_PLAT from KWOTA_PLAT.
        /// </summary>
        [XmlElement("NOTOWANIE_WALUTY_ILE_PLAT", Order = 6)]
        public decimal NOTOWANIE_WALUTY_ILE_PLAT;

        [XmlElement("NOTOWANIE_WALUTY_ZA_ILE_PLAT", Order = 7)]
        public decimal NOTOWANIE_WALUTY_ZA_ILE_PLAT;

        [XmlElement("KWOTA_PLN_PLAT", Order = 8)]
        public decimal KWOTA_PLN_PLAT;

        [XmlElement("KWOTA_PLAT", Order = 9)]
        public decimal KWOTA_PLAT;

        [XmlElement("KIERUNEK", Order = 10)]
        public string KIERUNEK;

        [XmlElement("KONTO", typeof(XmlCDataSection), Order = 11)]
        public XmlCDataSection KONTO
        {
            get { return new XmlDocument().CreateCDataSection(_konto); }
            set { _konto = value.Value; }
        }

        [XmlElement("DATA_KURSU_PLAT", typeof(XmlCDataSection), Order = 12)]
        public XmlCDataSection DATA_KURSU_PLAT
        {
            get { return new XmlDocument().CreateCDataSection(_data_kursu_plat); }
            set { _data_kursu_plat = value.Value; }
        }

        [XmlElement("WALUTA_DOK", typeof(XmlCDataSection), Order = 13)]
        public XmlCDataSection WALUTA_DOK
        {
            get { return new XmlDocument().CreateCDataSection(_waluta_dok); }
            set { _waluta_dok = value.Value; }
        }
    }

    /// <summary>
    /// The contractor's keeper; as the v3 Opiekun node.
    /// </summary>
    public class OPIEKUN
    {
        /// <summary>
        /// A new OPIEKUN writes "O" unless the value is changed; on reading, a TYP_PODMIOTU element
        /// in the input replaces the initial value.
        /// </summary>
        [XmlElement("TYP_PODMIOTU", Order = 1)]
        public string TYP_PODMIOTU = "O";

        /// <summary>
        /// A null PODMIOT leaves the element out, so only TYP_PODMIOTU is written.
        /// </summary>
        [XmlElement("PODMIOT", Order = 2)]
        public string PODMIOT;
    }

    /// <summary>
    /// Additional amounts of a register document (none are exported).
    /// </summary>
    public class KWOTYDODATKOWE
    {
    }

    /// <summary>
    /// Element types of the contractor's lists that are exported empty.
    /// </summary>
    public class PRZEDSTAWICIEL
    {
    }

    /// <summary>
    /// This class has no members, so each serialized item is an empty element.
    /// </summary>
    public class ODBIORCA_ODB
    {
    }

    /// <summary>
    /// This class has no members, so each item in KNT_RACHUNKI is written as an empty KNT_RACHUNKI
    /// element.
    /// </summary>
    public class KNT_RACHUNEK
    {
    }
}

namespace SelroTro.ObiektyDanych.Subiekt
{
}

namespace SelroTro.ObiektyDanych.Aktyw.NowyModel
{
}
