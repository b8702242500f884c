/*
 * Holds one purchase VAT register entry as an XML-serializable object. Most text values live in
 * public string fields marked XmlIgnore. Each is read and written only through a matching
 * XmlCDataSection property, so it is emitted as CDATA, and CDATA is read back into the field on
 * load. Flag strings, decimals, lists and nested objects are serialized directly. The Order values
 * fix the element sequence, which interleaves the two kinds of member. XmlSerializer requires that
 * once one member carries Order, every serialized public member does too, so any new field or
 * property needs its own Order.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Xml;
namespace SelroTro.ObiektyDanych.Aktyw
{
	/// <summary>
	/// Fields come in pairs: an underscore-named string the code works with, and an upper-case
	/// property of the same name that the serializer sees. The plain public fields (MODUL, KOREKTA,
	/// WALUTA and the like) skip that pairing and are written as escaped text.
	/// </summary>
	public class REJESTR_ZAKUPU_VAT
	{
		/// <summary>
		/// Backing text for ID_ZRODLA. XmlIgnore keeps the serializer from writing it twice: once
		/// here as plain text and once through the property as CDATA.
		/// </summary>
		[XmlIgnore]
		public string _id_zrodla;
		/// <summary>
		/// Written as escaped plain text, not CDATA. Order 2 places it between ID_ZRODLA (1) and
		/// REJESTR (3), even though those two are declared far below.
		/// </summary>
		[XmlElement("MODUL", typeof(String), Order = 2)]
		public string MODUL;
		[XmlIgnore]
		public string _rejestr;
		[XmlIgnore]
		public string _data_wystawienia;
		[XmlIgnore]
		public string _data_zakupu;
		[XmlIgnore]
		public string _data_wplywu;
		[XmlIgnore]
		public string _termin;
		[XmlIgnore]
		public string _numer;
		/// <summary>
		/// Plain string element at Order 9, so in the output it lands between NUMER (8) and
		/// KOREKTA_NUMER (10).
		/// </summary>
		[XmlElement("KOREKTA", typeof(String), Order = 9)]
		public string KOREKTA;
		[XmlIgnore]
		public string _korekta_numer;
		/// <summary>
		/// This flag and the next six are plain string elements at Orders 12 to 18, written in
		/// declaration order. A null value leaves its element out of the output.
		/// </summary>
		[XmlElement("WEWNETRZNA", typeof(String), Order = 12)]
		public string WEWNETRZNA;
		[XmlElement("FISKALNA", typeof(String), Order = 13)]
		public string FISKALNA;
		[XmlElement("DETALICZNA", typeof(String), Order = 14)]
		public string DETALICZNA;
		[XmlElement("EKSPORT", typeof(String), Order = 15)]
		public string EKSPORT;
		[XmlElement("FINALNY", typeof(String), Order = 16)]
		public string FINALNY;
		[XmlElement("PODATNIK_CZYNNY", typeof(String), Order = 17)]
		public string PODATNIK_CZYNNY;
		[XmlElement("ROLNIK", typeof(String), Order = 18)]
		public string ROLNIK;
		//dane podmiotu - nabywcy/sprzedawcy
		[XmlIgnore]
		public string _identyfikator_ksiegowy;
		/// <summary>
		/// The subject fields from here to _pesel are all XmlIgnore backing stores. They surface
		/// through CDATA properties at Orders 20 to 39, so free text such as names and addresses
		/// can hold markup characters without escaping.
		/// </summary>
		[XmlIgnore]
		public string _typ_podmiotu;
		[XmlIgnore]
		public string _podmiot;
		[XmlIgnore]
		public string _podmiot_id;
		/// <summary>
		/// _nazwa1 to _nazwa3 are written as NAZWA1, NAZWA2 and NAZWA3 at Orders 23 to 25.
		/// </summary>
		[XmlIgnore]
		public string _nazwa1;						//pola opisowe
		[XmlIgnore]
		public string _nazwa2;
		[XmlIgnore]
		public string _nazwa3;
		[XmlIgnore]
		public string _nip_kraj;
		[XmlIgnore]
		public string _nip;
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
		/// <summary>
		/// The field name is spelled _dodtkowe, but its element is DODATKOWE (Order 38); renaming
		/// the field means editing that property too.
		/// </summary>
		[XmlIgnore]
		public string _dodtkowe;
		[XmlIgnore]
		public string _pesel;
		//dane uzupełniające
		[XmlIgnore]
		public string _zaliczkobiorca;
		/// <summary>
		/// Written through ZALICZKOBIORCA_ID at Order 42, right after ZALICZKOBIORCA at 41.
		/// </summary>
		[XmlIgnore]
		public string _zaliczkobiorca_id;
		[XmlIgnore]
		public string _kategoria;					//kategoria
		[XmlIgnore]
		public string _kategoria_id;
		[XmlIgnore]
		public string _opis;
		[XmlIgnore]
		public string _forma_platnosci;
		[XmlIgnore]
		public string _forma_platnosci_id;
		[XmlIgnore]
		public string _deklaracja_vat7;
		[XmlIgnore]
		public string _deklaracja_vatue;
		/// <summary>
		/// WALUTA is plain text at Order 50. The rate block that follows alternates kinds:
		/// KURS_WALUTY as CDATA (51), two decimals (52, 53), then DATA_KURSU as CDATA (54).
		/// </summary>
		[XmlElement("WALUTA", typeof(String), Order = 50)]
		public string WALUTA;
		[XmlIgnore]
		public string _kurs_waluty;
		/// <summary>
		/// Being a value type, this decimal is always written, as 0 when never set. XmlSerializer
		/// formats and parses it with XmlConvert, so the output uses a dot separator whatever the
		/// machine culture.
		/// </summary>
		[XmlElement("NOTOWANIE_WALUTY_ILE", typeof(decimal), Order = 52)]
		public decimal NOTOWANIE_WALUTY_ILE;
		[XmlElement("NOTOWANIE_WALUTY_ZA_ILE", typeof(decimal), Order = 53)]
		public decimal NOTOWANIE_WALUTY_ZA_ILE;
		[XmlIgnore]
		public string _data_kursu;
		/// <summary>
		/// Plain string at Order 55. It sits between the first rate block (51 to 54) and the second
		/// (56 to 59).
		/// </summary>
		[XmlElement("KURS_DO_KSIEGOWANIA", typeof(String), Order = 55)]
		public string KURS_DO_KSIEGOWANIA;
		/// <summary>
		/// Backing text for KURS_WALUTY_2. The second rate block mirrors the first one element for
		/// element: CDATA rate (56), decimals (57, 58), CDATA date (59).
		/// </summary>
		[XmlIgnore]
		public string _kurs_waluty_2;
		[XmlElement("NOTOWANIE_WALUTY_ILE_2", typeof(decimal), Order = 57)]
		public decimal NOTOWANIE_WALUTY_ILE_2;
		[XmlElement("NOTOWANIE_WALUTY_ZA_ILE_2", typeof(decimal), Order = 58)]
		public decimal NOTOWANIE_WALUTY_ZA_ILE_2;
	    [XmlIgnore]
		public string _data_kursu_2;
		[XmlIgnore]
		public string _platnosc_vat_w_pln;
		/// <summary>
		/// The explicit 0 equals the default for decimal, so the element is written as 0 unless a
		/// caller sets a value.
		/// </summary>
		[XmlElement("AKCYZA_NA_WEGIEL", typeof(decimal), Order = 61)]
		public decimal AKCYZA_NA_WEGIEL = 0;
		[XmlElement("AKCYZA_NA_WEGIEL_KOLUMNA_KPR", typeof(String), Order = 62)]
		public string AKCYZA_NA_WEGIEL_KOLUMNA_KPR ;
		/// <summary>
		/// Serialized as a POZYCJE wrapper with one child per item. When the list is null the
		/// serializer leaves the wrapper out; on load it builds the list from the wrapper's
		/// children.
		/// </summary>
		[XmlArray("POZYCJE", Order = 63)]
		public List<POZYCJA> POZYCJE;
		//kwoty dodatkowe
		[XmlElement(Order = 64)]
		public KWOTYDODATKOWE KWOTYDODATKOWE;
		
		/// <summary>
		/// Same wrapper handling as POZYCJE, at Order 65 after KWOTYDODATKOWE.
		/// </summary>
		[XmlArray("PLATNOSCI", Order = 65)]
		public List<PLATNOSC> PLATNOSCI;
		/// <summary>
		/// The typeof(XmlCDataSection) in the attribute makes the serializer write the node
		/// returned by the getter, so the value appears as CDATA rather than as escaped text.
		/// </summary>
		[XmlElement("ID_ZRODLA", typeof(XmlCDataSection), Order = 1)]
		public XmlCDataSection ID_ZRODLA
		{
			get
			{
				// A CDATA node needs an owner document, so each get builds a throwaway XmlDocument
				// and returns a new node. Reading the property twice gives two distinct objects,
				// and editing a returned node does not change _id_zrodla.
				XmlDocument doc = new XmlDocument();
				XmlCDataSection cdata = doc.CreateCDataSection(this._id_zrodla);
				return cdata;
			}
			set
			{
				// On load only the node's text is kept, so the field ends up holding the plain
				// string without the CDATA markers.
				_id_zrodla = value.Value;
			}
		}
		/// <summary>
		/// Same get/set pattern as ID_ZRODLA, applied to _rejestr at Order 3. Every CDATA property
		/// below repeats it for its own field.
		/// </summary>
		[XmlElement("REJESTR", typeof(XmlCDataSection), Order = 3)]
		public XmlCDataSection REJESTR
		{
			get
			{
				XmlDocument doc = new XmlDocument();
				XmlCDataSection cdata = doc.CreateCDataSection(this._rejestr);
				return cdata;
			}
			set
			{
				_rejestr = value.Value;
			}
		}
		[XmlElement("DATA_WYSTAWIENIA", typeof(XmlCDataSection), Order = 4)]
		public XmlCDataSection DATA_WYSTAWIENIA
		{
			get
			{
				XmlDocument doc = new XmlDocument();
				XmlCDataSection cdata = doc.CreateCDataSection(this._data_wystawienia);
				return cdata;
			}
			set
			{
				_data_wystawienia = value.Value;
			}
		}
		[XmlElement("DATA_ZAKUPU", typeof(XmlCDataSection), Order = 5)]
		public XmlCDataSection DATA_ZAKUPU
		{
			get
			{
				XmlDocument doc = new XmlDocument();
				XmlCDataSection cdata = doc.CreateCDataSection(this._data_zakupu);
				return cdata;
			}
			set
			{
				_data_zakupu = value.Value;
			}
		}
		[XmlElement("DATA_WPLYWU", typeof(XmlCDataSection), Order = 6)]
		public XmlCDataSection DATA_WPLYWU
		{
			get
			{
				XmlDocument doc = new XmlDocument();
				XmlCDataSection cdata = doc.CreateCDataSection(this._data_wplywu);
				return cdata;
			}
			set
			{
				_data_wplywu = value.Value;
			}
		}
		[XmlElement("TERMIN", typeof(XmlCDataSection), Order = 7)]
		public XmlCDataSection TERMIN
		{
			get
			{
				XmlDocument doc = new XmlDocument();
				XmlCDataSection cdata = doc.CreateCDataSection(this._termin);
				return cdata;
			}
			set
			{
				_termin = value.Value;
			}
		}
		/// <summary>
		/// NUMER is the last of the header CDATA elements at Order 8. The plain KOREKTA flag (9)
		/// follows before KOREKTA_NUMER.
		/// </summary>
		[XmlElement("NUMER", typeof(XmlCDataSection), Order = 8)]
		public XmlCDataSection NUMER
		{
			get
			{
				XmlDocument doc = new XmlDocument();
				XmlCDataSection cdata = doc.CreateCDataSection(this._numer);
				return cdata;
			}
			set
			{
				_numer = value.Value;
			}
		}
		[XmlElement("KOREKTA_NUMER", typeof(XmlCDataSection), Order = 10)]
		public XmlCDataSection KOREKTA_NUMER
		{
			get
			{
				XmlDocument doc = new XmlDocument();
				XmlCDataSection cdata = doc.CreateCDataSection(this._korekta_numer);
				return cdata;
			}
			set
			{
				_korekta_numer = value.Value;
			}
		}
		/// <summary>
		/// IDENTYFIKATOR_KSIEGOWY at Order 19 comes right after the plain ROLNIK flag (18) and
		/// opens the subject block.
		/// </summary>
		[XmlElement("IDENTYFIKATOR_KSIEGOWY", typeof(XmlCDataSection), Order = 19)]
		public XmlCDataSection IDENTYFIKATOR_KSIEGOWY
		{
			get
			{
				XmlDocument doc = new XmlDocument();
				XmlCDataSection cdata = doc.CreateCDataSection(this._identyfikator_ksiegowy);
				return cdata;
			}
			set
			{
				_identyfikator_ksiegowy = value.Value;
			}
		}
		[XmlElement("TYP_PODMIOTU", typeof(XmlCDataSection), Order = 20)]
		public XmlCDataSection TYP_PODMIOTU
		{
			get
			{
				XmlDocument doc = new XmlDocument();
				XmlCDataSection cdata = doc.CreateCDataSection(this._typ_podmiotu);
				return cdata;
			}
			set
			{
				_typ_podmiotu = value.Value;
			}
		}
		[XmlElement("PODMIOT", typeof(XmlCDataSection), Order = 21)]
		public XmlCDataSection PODMIOT
		{
			get
			{
				XmlDocument doc = new XmlDocument();
				XmlCDataSection cdata = doc.CreateCDataSection(this._podmiot);
				return cdata;
			}
			set
			{
				_podmiot = value.Value;
			}
		}
		[XmlElement("PODMIOT_ID", typeof(XmlCDataSection), Order = 22)]
		public XmlCDataSection PODMIOT_ID
		{
			get
			{
				XmlDocument doc = new XmlDocument();
				XmlCDataSection cdata = doc.CreateCDataSection(this._podmiot_id);
				return cdata;
			}
			set
			{
				_podmiot_id = value.Value;
			}
		}
		[XmlElement("NAZWA1", typeof(XmlCDataSection), Order = 23)]
		public XmlCDataSection NAZWA1
		{
			get
			{
				XmlDocument doc = new XmlDocument();
				XmlCDataSection cdata = doc.CreateCDataSection(this._nazwa1);
				return cdata;
			}
			set
			{
				_nazwa1 = value.Value;
			}
		}
		[XmlElement("NAZWA2", typeof(XmlCDataSection), Order = 24)]
		public XmlCDataSection NAZWA2
		{
			get
			{
				XmlDocument doc = new XmlDocument();
				XmlCDataSection cdata = doc.CreateCDataSection(this._nazwa2);
				return cdata;
			}
			set
			{
				_nazwa2 = value.Value;
			}
		}
		[XmlElement("NAZWA3", typeof(XmlCDataSection), Order = 25)]
		public XmlCDataSection NAZWA3
		{
			get
			{
				XmlDocument doc = new XmlDocument();
				XmlCDataSection cdata = doc.CreateCDataSection(this._nazwa3);
				return cdata;
			}
			set
			{
				_nazwa3 = value.Value;
			}
		}
		[XmlElement("NIP_KRAJ", typeof(XmlCDataSection), Order = 26)]
		public XmlCDataSection NIP_KRAJ
		{
			get
			{
				XmlDocument doc = new XmlDocument();
				XmlCDataSection cdata = doc.CreateCDataSection(this._nip_kraj);
				return cdata;
			}
			set
			{
				_nip_kraj = value.Value;
			}
		}
		[XmlElement("NIP", typeof(XmlCDataSection), Order = 27)]
		public XmlCDataSection NIP
		{
			get
			{
				XmlDocument doc = new XmlDocument();
				XmlCDataSection cdata = doc.CreateCDataSection(this._nip);
				return cdata;
			}
			set
			{
				_nip = value.Value;
			}
		}
		[XmlElement("KRAJ", typeof(XmlCDataSection), Order = 28)]
		public XmlCDataSection KRAJ
		{
			get
			{
				XmlDocument doc = new XmlDocument();
				XmlCDataSection cdata = doc.CreateCDataSection(this._kraj);
				return cdata;
			}
			set
			{
				_kraj = value.Value;
			}
		}
		[XmlElement("WOJEWODZTWO", typeof(XmlCDataSection), Order = 29)]
		public XmlCDataSection WOJEWODZTWO
		{
			get
			{
				XmlDocument doc = new XmlDocument();
				XmlCDataSection cdata = doc.CreateCDataSection(this._wojewodztwo);
				return cdata;
			}
			set
			{
				_wojewodztwo = value.Value;
			}
		}
		[XmlElement("POWIAT", typeof(XmlCDataSection), Order = 30)]
		public XmlCDataSection POWIAT
		{
			get
			{
				XmlDocument doc = new XmlDocument();
				XmlCDataSection cdata = doc.CreateCDataSection(this._powiat);
				return cdata;
			}
			set
			{
				_powiat = value.Value;
			}
		}
		[XmlElement("GMINA", typeof(XmlCDataSection), Order = 31)]
		public XmlCDataSection GMINA
		{
			get
			{
				XmlDocument doc = new XmlDocument();
				XmlCDataSection cdata = doc.CreateCDataSection(this._gmina);
				return cdata;
			}
			set
			{
				_gmina = value.Value;
			}
		}
		[XmlElement("ULICA", typeof(XmlCDataSection), Order = 32)]
		public XmlCDataSection ULICA
		{
			get
			{
				XmlDocument doc = new XmlDocument();
				XmlCDataSection cdata = doc.CreateCDataSection(this._ulica);
				return cdata;
			}
			set
			{
				_ulica = value.Value;
			}
		}
		[XmlElement("NR_DOMU", typeof(XmlCDataSection), Order = 33)]
		public XmlCDataSection NR_DOMU
		{
			get
			{
				XmlDocument doc = new XmlDocument();
				XmlCDataSection cdata = doc.CreateCDataSection(this._nr_domu);
				return cdata;
			}
			set
			{
				_nr_domu = value.Value;
			}
		}
		[XmlElement("NR_LOKALU", typeof(XmlCDataSection), Order = 34)]
		public XmlCDataSection NR_LOKALU
		{
			get
			{
				XmlDocument doc = new XmlDocument();
				XmlCDataSection cdata = doc.CreateCDataSection(this._nr_lokalu);
				return cdata;
			}
			set
			{
				_nr_lokalu = value.Value;
			}
		}
		[XmlElement("MIASTO", typeof(XmlCDataSection), Order = 35)]
		public XmlCDataSection MIASTO
		{
			get
			{
				XmlDocument doc = new XmlDocument();
				XmlCDataSection cdata = doc.CreateCDataSection(this._miasto);
				return cdata;
			}
			set
			{
				_miasto = value.Value;
			}
		}
		[XmlElement("KOD_POCZTOWY", typeof(XmlCDataSection), Order = 36)]
		public XmlCDataSection KOD_POCZTOWY
		{
			get
			{
				XmlDocument doc = new XmlDocument();
				XmlCDataSection cdata = doc.CreateCDataSection(this._kod_pocztowy);
				return cdata;
			}
			set
			{
				_kod_pocztowy = value.Value;
			}
		}
		[XmlElement("POCZTA", typeof(XmlCDataSection), Order = 37)]
		public XmlCDataSection POCZTA
		{
			get
			{
				XmlDocument doc = new XmlDocument();
				XmlCDataSection cdata = doc.CreateCDataSection(this._poczta);
				return cdata;
			}
			set
			{
				_poczta = value.Value;
			}
		}
		/// <summary>
		/// This property reads and writes _dodtkowe, spelled that way, not a field named after the
		/// element.
		/// </summary>
		[XmlElement("DODATKOWE", typeof(XmlCDataSection), Order = 38)]
		public XmlCDataSection DODATKOWE
		{
			get
			{
				XmlDocument doc = new XmlDocument();
				XmlCDataSection cdata = doc.CreateCDataSection(this._dodtkowe);
				return cdata;
			}
			set
			{
				_dodtkowe = value.Value;
			}
		}
		[XmlElement("PESEL", typeof(XmlCDataSection), Order = 39)]
		public XmlCDataSection PESEL
		{
			get
			{
				XmlDocument doc = new XmlDocument();
				XmlCDataSection cdata = doc.CreateCDataSection(this._pesel);
				return cdata;
			}
			set
			{
				_pesel = value.Value;
			}
		}
		/// <summary>
		/// ZALICZKOBIORCA at Order 41 starts the supplementary block after PESEL (39). The block
		/// runs through DEKLARACJA_VATUE at 49.
		/// </summary>
		[XmlElement("ZALICZKOBIORCA", typeof(XmlCDataSection), Order = 41)]
		public XmlCDataSection ZALICZKOBIORCA
		{
			get
			{
				XmlDocument doc = new XmlDocument();
				XmlCDataSection cdata = doc.CreateCDataSection(this._zaliczkobiorca);
				return cdata;
			}
			set
			{
				_zaliczkobiorca = value.Value;
			}
		}
		[XmlElement("ZALICZKOBIORCA_ID", typeof(XmlCDataSection), Order = 42)]
		public XmlCDataSection ZALICZKOBIORCA_ID
		{
			get
			{
				XmlDocument doc = new XmlDocument();
				XmlCDataSection cdata = doc.CreateCDataSection(this._zaliczkobiorca_id);
				return cdata;
			}
			set
			{
				_zaliczkobiorca_id = value.Value;
			}
		}
		[XmlElement("KATEGORIA", typeof(XmlCDataSection), Order = 43)]
		public XmlCDataSection KATEGORIA
		{
			get
			{
				XmlDocument doc = new XmlDocument();
				XmlCDataSection cdata = doc.CreateCDataSection(this._kategoria);
				return cdata;
			}
			set
			{
				_kategoria = value.Value;
			}
		}
		[XmlElement("KATEGORIA_ID", typeof(XmlCDataSection), Order = 44)]
		public XmlCDataSection KATEGORIA_ID
		{
			get
			{
				XmlDocument doc = new XmlDocument();
				XmlCDataSection cdata = doc.CreateCDataSection(this._kategoria_id);
				return cdata;
			}
			set
			{
				_kategoria_id = value.Value;
			}
		}
		[XmlElement("OPIS", typeof(XmlCDataSection), Order = 45)]
		public XmlCDataSection OPIS
		{
			get
			{
				XmlDocument doc = new XmlDocument();
				XmlCDataSection cdata = doc.CreateCDataSection(this._opis);
				return cdata;
			}
			set
			{
				_opis = value.Value;
			}
		}
		[XmlElement("FORMA_PLATNOSCI", typeof(XmlCDataSection), Order = 46)]
		public XmlCDataSection FORMA_PLATNOSCI
		{
			get
			{
				XmlDocument doc = new XmlDocument();
				XmlCDataSection cdata = doc.CreateCDataSection(this._forma_platnosci);
				return cdata;
			}
			set
			{
				_forma_platnosci = value.Value;
			}
		}
		[XmlElement("FORMA_PLATNOSCI_ID", typeof(XmlCDataSection), Order = 47)]
		public XmlCDataSection FORMA_PLATNOSCI_ID
		{
			get
			{
				XmlDocument doc = new XmlDocument();
				XmlCDataSection cdata = doc.CreateCDataSection(this._forma_platnosci_id);
				return cdata;
			}
			set
			{
				_forma_platnosci_id = value.Value;
			}
		}
		[XmlElement("DEKLARACJA_VAT7", typeof(XmlCDataSection), Order = 48)]
		public XmlCDataSection DEKLARACJA_VAT7
		{
			get
			{
				XmlDocument doc = new XmlDocument();
				XmlCDataSection cdata = doc.CreateCDataSection(this._deklaracja_vat7);
				return cdata;
			}
			set
			{
				_deklaracja_vat7 = value.Value;
			}
		}
		[XmlElement("DEKLARACJA_VATUE", typeof(XmlCDataSection), Order = 49)]
		public XmlCDataSection DEKLARACJA_VATUE
		{
			get
			{
				XmlDocument doc = new XmlDocument();
				XmlCDataSection cdata = doc.CreateCDataSection(this._deklaracja_vatue);
				return cdata;
			}
			set
			{
				_deklaracja_vatue = value.Value;
			}
		}
		/// <summary>
		/// Order 51 puts this CDATA rate right after the plain WALUTA element (50) and before the
		/// decimal quotes.
		/// </summary>
		[XmlElement("KURS_WALUTY", typeof(XmlCDataSection), Order = 51)]
		public XmlCDataSection KURS_WALUTY
		{
			get
			{
				XmlDocument doc = new XmlDocument();
				XmlCDataSection cdata = doc.CreateCDataSection(this._kurs_waluty);
				return cdata;
			}
			set
			{
				_kurs_waluty = value.Value;
			}
		}
		[XmlElement("DATA_KURSU", typeof(XmlCDataSection), Order = 54)]
		public XmlCDataSection DATA_KURSU
		{
			get
			{
				XmlDocument doc = new XmlDocument();
				XmlCDataSection cdata = doc.CreateCDataSection(this._data_kursu);
				return cdata;
			}
			set
			{
				_data_kursu = value.Value;
			}
		}
		[XmlElement("KURS_WALUTY_2", typeof(XmlCDataSection), Order = 56)]
		public XmlCDataSection KURS_WALUTY_2
		{
			get
			{
				XmlDocument doc = new XmlDocument();
				XmlCDataSection cdata = doc.CreateCDataSection(this._kurs_waluty_2);
				return cdata;
			}
			set
			{
				_kurs_waluty_2 = value.Value;
			}
		}
		/// <summary>
		/// Order 59 closes the second rate block, after the decimals at 57 and 58.
		/// </summary>
		[XmlElement("DATA_KURSU_2", typeof(XmlCDataSection), Order = 59)]
		public XmlCDataSection DATA_KURSU_2
		{
			get
			{
				XmlDocument doc = new XmlDocument();
				XmlCDataSection cdata = doc.CreateCDataSection(this._data_kursu_2);
				return cdata;
			}
			set
			{
				_data_kursu_2= value.Value;
			}
		}
		/// <summary>
		/// Order 60 is the last CDATA element. It is followed by the coal excise values (61, 62)
		/// and then the lists.
		/// </summary>
		[XmlElement("PLATNOSC_VAT_W_PLN", typeof(XmlCDataSection), Order = 60)]
		public XmlCDataSection PLATNOSC_VAT_W_PLN
		{
			get
			{
				XmlDocument doc = new XmlDocument();
				XmlCDataSection cdata = doc.CreateCDataSection(this._platnosc_vat_w_pln);
				return cdata;
			}
			set
			{
				_platnosc_vat_w_pln = value.Value;
			}
		}

		/// <summary>
		/// Order 66 makes the nested attribute object the final child element of the entry.
		/// </summary>
		[XmlElement(Order = 66)]
		public CLATRYBUTY ATRYBUTY;

		/// <summary>
		/// XmlSerializer needs a public parameterless constructor to build the object on load.
		/// Fields start at their defaults, and AKCYZA_NA_WEGIEL starts at 0.
		/// </summary>
		public REJESTR_ZAKUPU_VAT()
		{
		}
	}
}
