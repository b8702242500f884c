/*
 * Defines data objects that XmlSerializer turns into XML elements and back: an address whose
 * fields mostly go out as CDATA sections, a correspondence address, two attribute records, and a
 * list of attribute definitions carried under a common header. ADRES keeps every value in an
 * ignored string field and exposes it through an XmlCDataSection property, so the serializer
 * writes CDATA text while other code works with plain strings. CLATRYBUTY extends CLBazowa, so its
 * header elements start from the base class defaults unless an XML document being read supplies
 * other values. The classes hold no logic beyond this mapping and share no state.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using SelroTro.Zwrotnica;
using SelroTro;


namespace SelroTro.ObiektyDanych.Aktyw
{
    /// <summary>
    /// Serialized element order is fixed by the Order values 1 to 26. Once any member uses Order,
    /// XmlSerializer requires it on all serialized members, so a new element added here needs its
    /// own Order value or the serializer will reject the type.
    /// </summary>
    public class ADRES
    {
        /// <summary>
        /// STATUS is the only value in ADRES written as ordinary escaped text rather than as a
        /// CDATA section.
        /// </summary>
        [XmlElement("STATUS", typeof(string), Order = 1)]
        public string STATUS;
        /// <summary>
        /// Backing strings for the CDATA properties below. XmlIgnore keeps these public fields from
        /// being written as extra elements next to their properties, so code that fills an ADRES
        /// sets these strings directly.
        /// </summary>
        [XmlIgnore]
        public string _ean;
        [XmlIgnore]
        public string _gln;
        [XmlIgnore]
        public string _nazwa1;
        [XmlIgnore]
        public string _nazwa2;
        [XmlIgnore]
        public string _nazwa3;
        [XmlIgnore]
        public string _kraj;
        [XmlIgnore]
        public string _wojewodztwo;
        [XmlIgnore]
        public string _powiat;
        [XmlIgnore]
        public string _gmina;
        [XmlIgnore] 
        public string _ulica;
        [XmlIgnore]
        public string _nr_domu;
        [XmlIgnore]
        public string _nr_lokalu;
        [XmlIgnore]
        public string _miasto;
        [XmlIgnore]
        public string _kod_pocztowy;
        [XmlIgnore]
        public string _poczta;
        [XmlIgnore]
        public string _dodatkowe;
        [XmlIgnore]
        public string _nip_kraj;
        [XmlIgnore]
        public string _nip;
        [XmlIgnore]
        public string _regon;
        [XmlIgnore]
        public string _pesel;
        [XmlIgnore]
        public string _telefon1;
        [XmlIgnore]
        public string _telefon2;
        [XmlIgnore]
        public string _fax;
        [XmlIgnore]
        public string _url;
        [XmlIgnore]
        public string _email;

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create instances while
        /// reading.
        /// </summary>
        public ADRES() { }

        /// <summary>
        /// The getter builds a throwaway XmlDocument only as a factory for the CDATA node, and the
        /// serializer reads that node and then drops it. Each read of the property therefore
        /// allocates a new node, and changes made to the returned node never reach _ean.
        /// </summary>
        [XmlElement("EAN", typeof(XmlCDataSection), Order = 2)]
        public XmlCDataSection EAN
        {
            get
            {
                XmlDocument doc = new XmlDocument();
                XmlCDataSection cdata=doc.CreateCDataSection(_ean);
                return cdata;
            }
            // On deserialization the serializer passes in the parsed node, and only its text is
            // kept, so later reads rebuild a fresh CDATA node from that string.
            set
            {
                this._ean = value.Value;
            }
        }
        /// <summary>
        /// GLN through EMAIL repeat the EAN pattern. Each property is tied to its own underscore
        /// field and takes the next Order number, so renaming a property changes nothing in the XML
        /// as long as the XmlElement name stays the same.
        /// </summary>
        [XmlElement("GLN", typeof(XmlCDataSection), Order = 3)]
        public XmlCDataSection GLN
        {
            get
            {
                XmlDocument doc = new XmlDocument();
                XmlCDataSection cdata = doc.CreateCDataSection(_gln);
                return cdata;
            }
            set
            {
                this._gln = value.Value;
            }
        }
        /// <summary>
        /// The three name parts are separate elements with separate Order values, so NAZWA1 is
        /// always written before NAZWA2 and NAZWA3.
        /// </summary>
        [XmlElement("NAZWA1", typeof(XmlCDataSection), Order = 4)]
        public XmlCDataSection NAZWA1
        {
            get
            {
                XmlDocument doc = new XmlDocument();
                XmlCDataSection cdata = doc.CreateCDataSection(_nazwa1);
                return cdata;
            }
            set
            {
                this._nazwa1 = value.Value;
            }
        }
        [XmlElement("NAZWA2", typeof(XmlCDataSection), Order = 5)]
        public XmlCDataSection NAZWA2
        {
            get
            {
                XmlDocument doc = new XmlDocument();
                XmlCDataSection cdata = doc.CreateCDataSection(_nazwa2);
                return cdata;
            }
            set
            {
                this._nazwa2 = value.Value;
            }
        }
        [XmlElement("NAZWA3", typeof(XmlCDataSection), Order = 6)]
        public XmlCDataSection NAZWA3
        {
            get
            {
                XmlDocument doc = new XmlDocument();
                XmlCDataSection cdata = doc.CreateCDataSection(_nazwa3);
                return cdata;
            }
            set
            {
                this._nazwa3 = value.Value;
            }
        }
        [XmlElement("KRAJ", typeof(XmlCDataSection), Order = 7)]
        public XmlCDataSection KRAJ
        {
            get
            {
                XmlDocument doc = new XmlDocument();
                XmlCDataSection cdata = doc.CreateCDataSection(_kraj);
                return cdata;
            }
            set
            {
                this._kraj = value.Value;
            }
        }
        [XmlElement("WOJEWODZTWO", typeof(XmlCDataSection), Order = 8)]
        public XmlCDataSection WOJEWODZTWO
        {
            get
            {
                XmlDocument doc = new XmlDocument();
                XmlCDataSection cdata = doc.CreateCDataSection(_wojewodztwo);
                return cdata;
            }
            set
            {
                this._wojewodztwo = value.Value;
            }
        }
        [XmlElement("POWIAT", typeof(XmlCDataSection), Order = 9)]
        public XmlCDataSection POWIAT
        {
            get
            {
                XmlDocument doc = new XmlDocument();
                XmlCDataSection cdata = doc.CreateCDataSection(_powiat);
                return cdata;
            }
            set
            {
                this._powiat = value.Value;
            }
        }
        [XmlElement("GMINA", typeof(XmlCDataSection), Order = 10)]
        public XmlCDataSection GMINA
        {
            get
            {
                XmlDocument doc = new XmlDocument();
                XmlCDataSection cdata = doc.CreateCDataSection(_gmina);
                return cdata;
            }
            set
            {
                this._gmina = value.Value;
            }
        }
        [XmlElement("ULICA", typeof(XmlCDataSection), Order = 11)]
        public XmlCDataSection ULICA
        {
            get
            {
                XmlDocument doc = new XmlDocument();
                XmlCDataSection cdata = doc.CreateCDataSection(_ulica);
                return cdata;
            }
            set
            {
                this._ulica = value.Value;
            }
        }
        [XmlElement("NR_DOMU", typeof(XmlCDataSection), Order = 12)]
        public XmlCDataSection NR_DOMU
        {
            get
            {
                XmlDocument doc = new XmlDocument();
                XmlCDataSection cdata = doc.CreateCDataSection(_nr_domu);
                return cdata;
            }
            set
            {
                this._nr_domu = value.Value;
            }
        }
        [XmlElement("NR_LOKALU", typeof(XmlCDataSection), Order = 13)]
        public XmlCDataSection NR_LOKALU
        {
            get
            {
                XmlDocument doc = new XmlDocument();
                XmlCDataSection cdata = doc.CreateCDataSection(_nr_lokalu);
                return cdata;
            }
            set
            {
                this._nr_lokalu = value.Value;
            }
        }
        [XmlElement("MIASTO", typeof(XmlCDataSection), Order = 14)]
        public XmlCDataSection MIASTO
        {
            get
            {
                XmlDocument doc = new XmlDocument();
                XmlCDataSection cdata = doc.CreateCDataSection(_miasto);
                return cdata;
            }
            set
            {
                this._miasto = value.Value;
            }
        }
        [XmlElement("KOD_POCZTOWY", typeof(XmlCDataSection), Order = 15)]
        public XmlCDataSection KOD_POCZTOWY
        {
            get
            {
                XmlDocument doc = new XmlDocument();
                XmlCDataSection cdata = doc.CreateCDataSection(_kod_pocztowy);
                return cdata;
            }
            set
            {
                this._kod_pocztowy = value.Value;
            }
        }
        [XmlElement("POCZTA", typeof(XmlCDataSection), Order = 16)]
        public XmlCDataSection POCZTA
        {
            get
            {
                XmlDocument doc = new XmlDocument();
                XmlCDataSection cdata = doc.CreateCDataSection(_poczta);
                return cdata;
            }
            set
            {
                this._poczta = value.Value;
            }
        }
        [XmlElement("DODATKOWE", typeof(XmlCDataSection), Order = 17)]
        public XmlCDataSection DODATKOWE
        {
            get
            {
                XmlDocument doc = new XmlDocument();
                XmlCDataSection cdata = doc.CreateCDataSection(_dodatkowe);
                return cdata;
            }
            set
            {
                this._dodatkowe = value.Value;
            }
        }
        /// <summary>
        /// NIP_KRAJ has Order 18, so it is written immediately before NIP.
        /// </summary>
        [XmlElement("NIP_KRAJ", typeof(XmlCDataSection), Order = 18)]
        public XmlCDataSection NIP_KRAJ
        {
            get
            {
                XmlDocument doc = new XmlDocument();
                XmlCDataSection cdata = doc.CreateCDataSection(_nip_kraj);
                return cdata;
            }
            set
            {
                this._nip_kraj = value.Value;
            }
        }
        [XmlElement("NIP", typeof(XmlCDataSection), Order = 19)]
        public XmlCDataSection NIP
        {
            get
            {
                XmlDocument doc = new XmlDocument();
                XmlCDataSection cdata = doc.CreateCDataSection(_nip);
                return cdata;
            }
            set
            {
                this._nip = value.Value;
            }
        }
        /// <summary>
        /// A value placed in CDATA is written without entity escaping. For example, a value such as
        /// A&amp;B appears as that literal text inside the CDATA section rather than as
        /// A&amp;amp;B.
        /// </summary>
        [XmlElement("REGON", typeof(XmlCDataSection), Order = 20)]
        public XmlCDataSection  REGON
        {
            get
            {
                XmlDocument doc = new XmlDocument();
                XmlCDataSection cdata = doc.CreateCDataSection(_regon);
                return cdata;
            }
            set
            {
                this._regon = value.Value;
            }
        }
        [XmlElement("PESEL", typeof(XmlCDataSection), Order = 21)]
        public XmlCDataSection PESEL
        {
            get
            {
                XmlDocument doc = new XmlDocument();
                XmlCDataSection cdata = doc.CreateCDataSection(_pesel);
                return cdata;
            }
            set
            {
                this._pesel = value.Value;
            }
        }
        [XmlElement("TELEFON1", typeof(XmlCDataSection), Order = 22)]
        public XmlCDataSection TELEFON1
        {
            get
            {
                XmlDocument doc = new XmlDocument();
                XmlCDataSection cdata = doc.CreateCDataSection(_telefon1);
                return cdata;
            }
            set
            {
                this._telefon1 = value.Value;
            }
        }
        [XmlElement("TELEFON2", typeof(XmlCDataSection), Order = 23)]
        public XmlCDataSection TELEFON2
        {
            get
            {
                XmlDocument doc = new XmlDocument();
                XmlCDataSection cdata = doc.CreateCDataSection(_telefon2);
                return cdata;
            }
            set
            {
                this._telefon2 = value.Value;
            }
        }
        [XmlElement("FAX", typeof(XmlCDataSection), Order = 24)]
        public XmlCDataSection FAX
        {
            get
            {
                XmlDocument doc = new XmlDocument();
                XmlCDataSection cdata = doc.CreateCDataSection(_fax);
                return cdata;
            }
            set
            {
                this._fax = value.Value;
            }
        }
        [XmlElement("URL", typeof(XmlCDataSection), Order = 25)]
        public XmlCDataSection URL
        {
            get
            {
                XmlDocument doc = new XmlDocument();
                XmlCDataSection cdata = doc.CreateCDataSection(_url);
                return cdata;
            }
            set
            {
                this._url = value.Value;
            }
        }
        /// <summary>
        /// EMAIL carries the highest Order, 26, so it is always the last element of a serialized
        /// ADRES.
        /// </summary>
        [XmlElement("EMAIL", typeof(XmlCDataSection), Order = 26)]
        public XmlCDataSection EMAIL
        {
            get
            {
                XmlDocument doc = new XmlDocument();
                XmlCDataSection cdata = doc.CreateCDataSection(_email);
                return cdata;
            }
            set
            {
                this._email = value.Value;
            }
        }
    }

    /// <summary>
    /// Unlike ADRES, these fields have no Order and no CDATA wrapping, and the serializer escapes
    /// special characters in their text. For example, an ampersand is written as &amp;amp;.
    /// </summary>
    public class ADRES_KORESPONDENCYJNY
    {
        /// <summary>
        /// Every field is prefixed KORESP_ in both its C# name and its element name, so these
        /// elements do not share names with the ADRES elements.
        /// </summary>
        [XmlElement("KORESP_KRAJ")]
        public string KORESP_KRAJ;
        [XmlElement("KORESP_MIASTO")]
        public string KORESP_MIASTO;
        [XmlElement("KORESP_ULICA")]
        public string KORESP_ULICA;
        [XmlElement("KORESP_NR_DOMU")]
        public string KORESP_NR_DOMU;
        [XmlElement("KORESP_NR_LOKALU")]
        public string KORESP_NR_LOKALU;
        [XmlElement("KORESP_KOD_POCZTOWY")]
        public string KORESP_KOD_POCZTOWY;
        [XmlElement("KORESP_POCZTA")]
        public string KORESP_POCZTA;
    }

    /// <summary>
    /// Every value, including the flag-like ones, is kept as a string, so the XML text passes
    /// through unparsed and this class performs no check on its content.
    /// </summary>
    public class ATRYBUT
    {
        [XmlElement("KOD_ATR")]
        public string KOD_ATR;
        [XmlElement("WARTOSC")]
        public string WARTOSC;
        [XmlElement("KOPIOWAC")]
        public string KOPIOWAC;
        /// <summary>
        /// CZY_KOD is the only element name that ATRYBUT shares with CLAtrybut. The other flag
        /// elements in CLAtrybut carry a CZY_ prefix that ATRYBUT omits, so the two classes cannot
        /// read each other's XML.
        /// </summary>
        [XmlElement("CZY_KOD")]
        public string CZY_KOD;
        [XmlElement("PRZENOSIC")]
        public string PRZENOSIC;
        [XmlElement("DRUKOWAC")]
        public string DRUKOWAC;
        [XmlElement("KOPIOWAC_DO_VAT")]
        public string KOPIOWAC_DO_VAT;
    }


    /// <summary>
    /// A string field left null is omitted from the output, because XmlSerializer writes no element
    /// for a null string unless IsNullable is set. An empty string produces an empty element
    /// instead.
    /// </summary>
    public class CLAtrybut
    {
        [XmlElement("TYP")]
        public string TYP;

        [XmlElement("KOD")]
        public string KOD;

        [XmlElement("ID_ZRODLA")]
        public string ID_ZRODLA;

        [XmlElement("NAZWA")]
        public string NAZWA;

        [XmlElement("FORMAT")]
        public string FORMAT;

        /// <summary>
        /// ZALEZNY is stored as a raw string like every other field, and nothing in this class
        /// links it to other fields.
        /// </summary>
        [XmlElement("ZALEZNY")]
        public string ZALEZNY;

        [XmlElement("CZY_KOPIOWAC_FA")]
        public string CZY_KOPIOWAC_FA;

        [XmlElement("CZY_KOPIOWAC_DO_VAT")]
        public string CZY_KOPIOWAC_DO_VAT;

        [XmlElement("CZY_KOD")]
        public string CZY_KOD;

        [XmlElement("CZY_PRZENOSIC")]
        public string CZY_PRZENOSIC;

        [XmlElement("CZY_DRUKOWAC")]
        public string CZY_DRUKOWAC;

        [XmlElement("CZY_PRZENOSIC_NA_DOSTAWY")]
        public string CZY_PRZENOSIC_NA_DOSTAWY;

        [XmlElement("CZY_OBOWIAZKOWY_DOSTAWY")]
        public string CZY_OBOWIAZKOWY_DOSTAWY;
    }//class


    /// <summary>
    /// The fields inherited from CLBazowa are written before Artybut, because XmlSerializer emits
    /// inherited members ahead of the derived class's own members.
    /// </summary>
    [XmlInclude(typeof(CLATRYBUTY))]
    public class CLATRYBUTY : CLBazowa
    {
        /// <summary>
        /// Without an XmlElement attribute, the list is written as a wrapper element named Artybut
        /// that holds one CLAtrybut element per item. An empty list still produces the empty
        /// wrapper, while a null list produces none.
        /// </summary>
        public List<CLAtrybut> Artybut;
        public CLATRYBUTY()
            : base()
        {
            // Creating the list here means a new object can be filled at once, and on
            // deserialization the serializer adds the items it reads to this same instance.
            Artybut = new List<CLAtrybut>();
        }
    }//class


    /// <summary>
    /// Field initializers supply the header values, so every new CLATRYBUTY carries them. When
    /// reading, elements present in the XML replace these values, and missing elements leave the
    /// defaults in place.
    /// </summary>
    public class CLBazowa
    {
        /// <summary>
        /// The header version is a string, so it is written as the text 2 with no numeric
        /// formatting.
        /// </summary>
        [XmlElement("WERSJA")]
        public string Wersja = "2";

        [XmlElement("BAZA_ZRD_ID")]
        public string BAZA_ZRD_ID = "DAKO";

        /// <summary>
        /// The C# field is named BAZA_DOK_ID while its element name is BAZA_DOC_ID. Code refers to
        /// the field name, and the XML uses the element name.
        /// </summary>
        [XmlElement("BAZA_DOC_ID")]
        public string BAZA_DOK_ID = "DOC";
    }
}
