/*
 * Defines an XML data object for a VAT sales register entry, which XmlSerializer turns into an
 * element per member and back. Most text members come in pairs: a public string field marked
 * XmlIgnore holds the value, and an XmlCDataSection property with the XML name wraps it in a CDATA
 * section on write and copies the text back on read. Other fields are serialized as ordinary text
 * elements: the flag-like strings, the decimal amounts and rates, and a few identifiers. Nested
 * objects and lists come last. The Order values fix the element sequence, so the XML produced or
 * expected follows those numbers rather than the declaration order.
 */
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using SelroTro.ObiektyDanych.Subiekt;
using SelroTro.ObiektyDanych.Aktyw.NowyModel;

namespace SelroTro.ObiektyDanych.Aktyw {
	
	/// <summary>
	/// Has only a public parameterless constructor and public members, which XmlSerializer needs to
	/// build the object while reading. Calling code can fill the underscore fields directly and
	/// never touch the XmlCDataSection properties.
	/// </summary>
	public class REJESTR_SPRZEDAZY_VAT {
		
		/// <summary>
		/// Holds the plain text behind ID_ZRODLA. XmlIgnore keeps the serializer from writing it a
		/// second time as a separate element. Every other underscore field below plays the same
		/// role for its matching property.
		/// </summary>
		[XmlIgnore()]
		public string _id_zrodla;
		
		/// <summary>
		/// The XmlCDataSection type in the attribute makes the serializer write the value inside a
		/// CDATA section, so characters such as ampersands or angle brackets in the text go out
		/// unescaped.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("ID_ZRODLA", typeof(System.Xml.XmlCDataSection), Order=1)]
		public System.Xml.XmlCDataSection ID_ZRODLA {
			
			// Builds a throwaway XmlDocument on every read, only to act as the factory for the
			// section. The returned node is a new object each time, so changing it does not change
			// _id_zrodla.
			get {
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				System.Xml.XmlCDataSection cdata = doc.CreateCDataSection(_id_zrodla);
				return cdata;
			}
			// On deserialization the serializer passes in the parsed section, and only its Value
			// text is kept. The setter reads value.Value without checking, so it expects a
			// non-null section.
			set {
				_id_zrodla = value.Value;
			}
		}
		/// <summary>
		/// A plain string element with no CDATA wrapping, so XmlSerializer escapes any special
		/// characters itself. If the field is null, the element is left out.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("MODUL", typeof(string), Order=2)]
		public string MODUL;
		
		
		[XmlIgnore()]
		public string _rejestr;
		
		/// <summary>
		/// Order jumps from 2 to 4 here. XmlSerializer only needs the Order values to be distinct,
		/// not consecutive, so the gap does not change the output.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("REJESTR", typeof(System.Xml.XmlCDataSection), Order=4)]
		public System.Xml.XmlCDataSection REJESTR {
			
			get {
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				System.Xml.XmlCDataSection cdata = doc.CreateCDataSection(_rejestr);
				return cdata;
			}
			set {
				_rejestr = value.Value;
			}
		}
		
		[XmlIgnore()]
		public string _data_wystawienia;
		
		/// <summary>
		/// Dates are kept as free text, not DateTime. The serializer writes exactly what the caller
		/// stored and does no format check or conversion.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("DATA_WYSTAWIENIA", typeof(System.Xml.XmlCDataSection), Order=5)]
		public System.Xml.XmlCDataSection DATA_WYSTAWIENIA {
			
			get {
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				System.Xml.XmlCDataSection cdata = doc.CreateCDataSection(_data_wystawienia);
				return cdata;
			}
			set {
				_data_wystawienia = value.Value;
			}
		}
		
		[XmlIgnore()]
		public string _data_sprzedazy;
		
		[System.Xml.Serialization.XmlElementAttribute("DATA_SPRZEDAZY", typeof(System.Xml.XmlCDataSection), Order=6)]
		public System.Xml.XmlCDataSection DATA_SPRZEDAZY {
			
			get {
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				System.Xml.XmlCDataSection cdata = doc.CreateCDataSection(_data_sprzedazy);
				return cdata;
			}
			set {
				_data_sprzedazy = value.Value;
			}
		}
		
		[XmlIgnore()]
		public string _termin;
		
		[System.Xml.Serialization.XmlElementAttribute("TERMIN", typeof(System.Xml.XmlCDataSection), Order=7)]
		public System.Xml.XmlCDataSection TERMIN {
			
			get {
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				System.Xml.XmlCDataSection cdata = doc.CreateCDataSection(_termin);
				return cdata;
			}
			set {
				_termin = value.Value;
			}
		}
		
		[XmlIgnore()]
		public string _numer;
		
		[System.Xml.Serialization.XmlElementAttribute("NUMER", typeof(System.Xml.XmlCDataSection), Order=8)]
		public System.Xml.XmlCDataSection NUMER {
			
			get {
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				System.Xml.XmlCDataSection cdata = doc.CreateCDataSection(_numer);
				return cdata;
			}
			set {
				_numer = value.Value;
			}
		}
		
		/// <summary>
		/// KOREKTA and the flag-like fields below it are plain strings. Their allowed values are
		/// not enforced here; whatever string is set is written as is.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("KOREKTA", typeof(string), Order=9)]
		public string KOREKTA;
		
		[XmlIgnore()]
		public string _korekta_numer;
		
		/// <summary>
		/// Follows the same CDATA pattern as the members above, with Order 10 placing it right
		/// after KOREKTA.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("KOREKTA_NUMER", typeof(System.Xml.XmlCDataSection), Order=10)]
		public System.Xml.XmlCDataSection KOREKTA_NUMER {
			
			get {
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				System.Xml.XmlCDataSection cdata = doc.CreateCDataSection(_korekta_numer);
				return cdata;
			}
			set {
				_korekta_numer = value.Value;
			}
		}
		
		/// <summary>
		/// WEWNETRZNA through PODATNIK_CZYNNY are written as ordinary escaped text with Orders 11
		/// to 16, in the order they are declared.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("WEWNETRZNA", typeof(string), Order=11)]
		public string WEWNETRZNA;
		
		[System.Xml.Serialization.XmlElementAttribute("FISKALNA", typeof(string), Order=12)]
		public string FISKALNA;
		
		[System.Xml.Serialization.XmlElementAttribute("DETALICZNA", typeof(string), Order=13)]
		public string DETALICZNA;
		
		[System.Xml.Serialization.XmlElementAttribute("EKSPORT", typeof(string), Order=14)]
		public string EKSPORT;
		
		[System.Xml.Serialization.XmlElementAttribute("FINALNY", typeof(string), Order=15)]
		public string FINALNY;
		
		[System.Xml.Serialization.XmlElementAttribute("PODATNIK_CZYNNY", typeof(string), Order=16)]
		public string PODATNIK_CZYNNY;
		
		[XmlIgnore()]
		public string _identyfikator_ksiegowy;
		
		/// <summary>
		/// Order 17 places the accounting identifier after the flag fields and before the
		/// counterparty block that starts at TYP_PODMIOTU.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("IDENTYFIKATOR_KSIEGOWY", typeof(System.Xml.XmlCDataSection), Order=17)]
		public System.Xml.XmlCDataSection IDENTYFIKATOR_KSIEGOWY {
			
			get {
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				System.Xml.XmlCDataSection cdata = doc.CreateCDataSection(_identyfikator_ksiegowy);
				return cdata;
			}
			set {
				_identyfikator_ksiegowy = value.Value;
			}
		}
		
		[XmlIgnore()]
		public string _typ_podmiotu;
		
		[System.Xml.Serialization.XmlElementAttribute("TYP_PODMIOTU", typeof(System.Xml.XmlCDataSection), Order=18)]
		public System.Xml.XmlCDataSection TYP_PODMIOTU {
			
			get {
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				System.Xml.XmlCDataSection cdata = doc.CreateCDataSection(_typ_podmiotu);
				return cdata;
			}
			set {
				_typ_podmiotu = value.Value;
			}
		}
		
		[XmlIgnore()]
		public string _podmiot;
		
		/// <summary>
		/// PODMIOT, PODMIOT_ID and the NAZWA1 to NAZWA3 fields all use the CDATA pattern, so names
		/// containing XML-special characters pass through without entity escaping.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("PODMIOT", typeof(System.Xml.XmlCDataSection), Order=19)]
		public System.Xml.XmlCDataSection PODMIOT {
			
			get {
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				System.Xml.XmlCDataSection cdata = doc.CreateCDataSection(_podmiot);
				return cdata;
			}
			set {
				_podmiot = value.Value;
			}
		}
		
		[XmlIgnore()]
		public string _podmiot_id;
		
		[System.Xml.Serialization.XmlElementAttribute("PODMIOT_ID", typeof(System.Xml.XmlCDataSection), Order=20)]
		public System.Xml.XmlCDataSection PODMIOT_ID {
			
			get {
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				System.Xml.XmlCDataSection cdata = doc.CreateCDataSection(_podmiot_id);
				return cdata;
			}
			set {
				_podmiot_id = value.Value;
			}
		}
		
		[XmlIgnore()]
		public string _nazwa1;
		
		[System.Xml.Serialization.XmlElementAttribute("NAZWA1", typeof(System.Xml.XmlCDataSection), Order=21)]
		public System.Xml.XmlCDataSection NAZWA1 {
			
			get {
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				System.Xml.XmlCDataSection cdata = doc.CreateCDataSection(_nazwa1);
				return cdata;
			}
			set {
				_nazwa1 = value.Value;
			}
		}
		
		[XmlIgnore()]
		public string _nazwa2;
		
		[System.Xml.Serialization.XmlElementAttribute("NAZWA2", typeof(System.Xml.XmlCDataSection), Order=22)]
		public System.Xml.XmlCDataSection NAZWA2 {
			
			get {
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				System.Xml.XmlCDataSection cdata = doc.CreateCDataSection(_nazwa2);
				return cdata;
			}
			set {
				_nazwa2 = value.Value;
			}
		}
		
		[XmlIgnore()]
		public string _nazwa3;
		
		[System.Xml.Serialization.XmlElementAttribute("NAZWA3", typeof(System.Xml.XmlCDataSection), Order=23)]
		public System.Xml.XmlCDataSection NAZWA3 {
			
			get {
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				System.Xml.XmlCDataSection cdata = doc.CreateCDataSection(_nazwa3);
				return cdata;
			}
			set {
				_nazwa3 = value.Value;
			}
		}
		
		[XmlIgnore()]
		public string _nip_kraj;
		
		[System.Xml.Serialization.XmlElementAttribute("NIP_KRAJ", typeof(System.Xml.XmlCDataSection), Order=24)]
		public System.Xml.XmlCDataSection NIP_KRAJ {
			
			get {
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				System.Xml.XmlCDataSection cdata = doc.CreateCDataSection(_nip_kraj);
				return cdata;
			}
			set {
				_nip_kraj = value.Value;
			}
		}
		
		[XmlIgnore()]
		public string _nip;
		
		[System.Xml.Serialization.XmlElementAttribute("NIP", typeof(System.Xml.XmlCDataSection), Order=25)]
		public System.Xml.XmlCDataSection NIP {
			
			get {
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				System.Xml.XmlCDataSection cdata = doc.CreateCDataSection(_nip);
				return cdata;
			}
			set {
				_nip = value.Value;
			}
		}
		
		[XmlIgnore()]
		public string _kraj;
		
		[System.Xml.Serialization.XmlElementAttribute("KRAJ", typeof(System.Xml.XmlCDataSection), Order=26)]
		public System.Xml.XmlCDataSection KRAJ {
			
			get {
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				System.Xml.XmlCDataSection cdata = doc.CreateCDataSection(_kraj);
				return cdata;
			}
			set {
				_kraj = value.Value;
			}
		}
		
		/// <summary>
		/// Holds the text for the WOJEWODZTWO element. The field name and the XML name differ, so a
		/// search for one does not find the other.
		/// </summary>
		[XmlIgnore()]
		public string _wojewodzcto;
		
		/// <summary>
		/// The XML element name comes from the attribute string, not from the backing field name,
		/// so only the attribute decides what appears in the document.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("WOJEWODZTWO", typeof(System.Xml.XmlCDataSection), Order=27)]
		public System.Xml.XmlCDataSection WOJEWODZTWO {
			
			get {
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				System.Xml.XmlCDataSection cdata = doc.CreateCDataSection(_wojewodzcto);
				return cdata;
			}
			set {
				_wojewodzcto = value.Value;
			}
		}
		
		[XmlIgnore()]
		public string _powiat;
		
		[System.Xml.Serialization.XmlElementAttribute("POWIAT", typeof(System.Xml.XmlCDataSection), Order=28)]
		public System.Xml.XmlCDataSection POWIAT {
			
			get {
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				System.Xml.XmlCDataSection cdata = doc.CreateCDataSection(_powiat);
				return cdata;
			}
			set {
				_powiat = value.Value;
			}
		}
		
		[XmlIgnore()]
		public string _gmina;
		
		[System.Xml.Serialization.XmlElementAttribute("GMINA", typeof(System.Xml.XmlCDataSection), Order=29)]
		public System.Xml.XmlCDataSection GMINA {
			
			get {
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				System.Xml.XmlCDataSection cdata = doc.CreateCDataSection(_gmina);
				return cdata;
			}
			set {
				_gmina = value.Value;
			}
		}
		
		[XmlIgnore()]
		public string _ulica;
		
		[System.Xml.Serialization.XmlElementAttribute("ULICA", typeof(System.Xml.XmlCDataSection), Order=30)]
		public System.Xml.XmlCDataSection ULICA {
			
			get {
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				System.Xml.XmlCDataSection cdata = doc.CreateCDataSection(_ulica);
				return cdata;
			}
			set {
				_ulica = value.Value;
			}
		}
		
		[XmlIgnore()]
		public string _nr_domu;
		
		[System.Xml.Serialization.XmlElementAttribute("NR_DOMU", typeof(System.Xml.XmlCDataSection), Order=31)]
		public System.Xml.XmlCDataSection NR_DOMU {
			
			get {
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				System.Xml.XmlCDataSection cdata = doc.CreateCDataSection(_nr_domu);
				return cdata;
			}
			set {
				_nr_domu = value.Value;
			}
		}
		
		[XmlIgnore()]
		public string _nr_lokalu;
		
		[System.Xml.Serialization.XmlElementAttribute("NR_LOKALU", typeof(System.Xml.XmlCDataSection), Order=32)]
		public System.Xml.XmlCDataSection NR_LOKALU {
			
			get {
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				System.Xml.XmlCDataSection cdata = doc.CreateCDataSection(_nr_lokalu);
				return cdata;
			}
			set {
				_nr_lokalu = value.Value;
			}
		}
		
		[XmlIgnore()]
		public string _miasto;
		
		[System.Xml.Serialization.XmlElementAttribute("MIASTO", typeof(System.Xml.XmlCDataSection), Order=33)]
		public System.Xml.XmlCDataSection MIASTO {
			
			get {
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				System.Xml.XmlCDataSection cdata = doc.CreateCDataSection(_miasto);
				return cdata;
			}
			set {
				_miasto = value.Value;
			}
		}
		
		[XmlIgnore()]
		public string _kod_pocztowy;
		
		[System.Xml.Serialization.XmlElementAttribute("KOD_POCZTOWY", typeof(System.Xml.XmlCDataSection), Order=34)]
		public System.Xml.XmlCDataSection KOD_POCZTOWY {
			
			get {
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				System.Xml.XmlCDataSection cdata = doc.CreateCDataSection(_kod_pocztowy);
				return cdata;
			}
			set {
				_kod_pocztowy = value.Value;
			}
		}
		
		[XmlIgnore()]
		public string _poczta;
		
		[System.Xml.Serialization.XmlElementAttribute("POCZTA", typeof(System.Xml.XmlCDataSection), Order=35)]
		public System.Xml.XmlCDataSection POCZTA {
			
			get {
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				System.Xml.XmlCDataSection cdata = doc.CreateCDataSection(_poczta);
				return cdata;
			}
			set {
				_poczta = value.Value;
			}
		}
		
		[XmlIgnore()]
		public string _dodatkowe;
		
		[System.Xml.Serialization.XmlElementAttribute("DODATKOWE", typeof(System.Xml.XmlCDataSection), Order=36)]
		public System.Xml.XmlCDataSection DODATKOWE {
			
			get {
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				System.Xml.XmlCDataSection cdata = doc.CreateCDataSection(_dodatkowe);
				return cdata;
			}
			set {
				_dodatkowe = value.Value;
			}
		}
		
		[XmlIgnore()]
		public string _pesel;
		
		/// <summary>
		/// Order 37 is followed by 39 on the next element. Like the earlier gap, this only affects
		/// relative order, since XmlSerializer requires the values to be distinct but not
		/// consecutive.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("PESEL", typeof(System.Xml.XmlCDataSection), Order=37)]
		public System.Xml.XmlCDataSection PESEL {
			
			get {
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				System.Xml.XmlCDataSection cdata = doc.CreateCDataSection(_pesel);
				return cdata;
			}
			set {
				_pesel = value.Value;
			}
		}
		
		/// <summary>
		/// ZALICZKOBIORCA, KATEGORIA and their _ID fields are plain strings, so a null value drops
		/// the element from the output rather than writing an empty CDATA section.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("ZALICZKOBIORCA", typeof(string), Order=39)]
		public string ZALICZKOBIORCA;
		
		[System.Xml.Serialization.XmlElementAttribute("ZALICZKOBIORCA_ID", typeof(string), Order=40)]
		public string ZALICZKOBIORCA_ID;
		
		[System.Xml.Serialization.XmlElementAttribute("KATEGORIA", typeof(string), Order=41)]
		public string KATEGORIA;
		
		[System.Xml.Serialization.XmlElementAttribute("KATEGORIA_ID", typeof(string), Order=42)]
		public string KATEGORIA_ID;
		
		[XmlIgnore()]
		public string _opis;
		
		[System.Xml.Serialization.XmlElementAttribute("OPIS", typeof(System.Xml.XmlCDataSection), Order=43)]
		public System.Xml.XmlCDataSection OPIS {
			
			get {
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				System.Xml.XmlCDataSection cdata = doc.CreateCDataSection(_opis);
				return cdata;
			}
			set {
				_opis = value.Value;
			}
		}
		
		/// <summary>
		/// Holds the text for FORMA_PLATNOSCI. The field is spelled _forma_paltnosci while the XML
		/// name is FORMA_PLATNOSCI, so code setting the value must use the field name as written.
		/// </summary>
		[XmlIgnore()]
		public string _forma_paltnosci;
		
		[System.Xml.Serialization.XmlElementAttribute("FORMA_PLATNOSCI", typeof(System.Xml.XmlCDataSection), Order=44)]
		public System.Xml.XmlCDataSection FORMA_PLATNOSCI {
			
			get {
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				System.Xml.XmlCDataSection cdata = doc.CreateCDataSection(_forma_paltnosci);
				return cdata;
			}
			set {
				_forma_paltnosci = value.Value;
			}
		}
		
		[XmlIgnore()]
		public string _forma_platnosci_id;
		
		[System.Xml.Serialization.XmlElementAttribute("FORMA_PLATNOSCI_ID", typeof(System.Xml.XmlCDataSection), Order=45)]
		public System.Xml.XmlCDataSection FORMA_PLATNOSCI_ID {
			
			get {
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				System.Xml.XmlCDataSection cdata = doc.CreateCDataSection(_forma_platnosci_id);
				return cdata;
			}
			set {
				_forma_platnosci_id = value.Value;
			}
		}
		
		[XmlIgnore()]
		public string _deklaracja_vat7;
		
		[System.Xml.Serialization.XmlElementAttribute("DEKLARACJA_VAT7", typeof(System.Xml.XmlCDataSection), Order=46)]
		public System.Xml.XmlCDataSection DEKLARACJA_VAT7 {
			
			get {
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				System.Xml.XmlCDataSection cdata = doc.CreateCDataSection(_deklaracja_vat7);
				return cdata;
			}
			set {
				_deklaracja_vat7 = value.Value;
			}
		}
		
		[XmlIgnore()]
		public string _deklaracja_vatue;
		
		[System.Xml.Serialization.XmlElementAttribute("DEKLARACJA_VATUE", typeof(System.Xml.XmlCDataSection), Order=47)]
		public System.Xml.XmlCDataSection DEKLARACJA_VATUE {
			
			get {
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				System.Xml.XmlCDataSection cdata = doc.CreateCDataSection(_deklaracja_vatue);
				return cdata;
			}
			set {
				_deklaracja_vatue = value.Value;
			}
		}
		
		[XmlIgnore()]
		public string _waluta;
		
		[System.Xml.Serialization.XmlElementAttribute("WALUTA", typeof(System.Xml.XmlCDataSection), Order=48)]
		public System.Xml.XmlCDataSection WALUTA {
			
			get {
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				System.Xml.XmlCDataSection cdata = doc.CreateCDataSection(_waluta);
				return cdata;
			}
			set {
				_waluta = value.Value;
			}
		}
		
		[XmlIgnore()]
		public string _kurs_waluty;
		
		/// <summary>
		/// The exchange rate is kept as a string wrapped in CDATA, so its decimal separator and
		/// precision are whatever the caller put in. The NOTOWANIE_WALUTY fields below are real
		/// decimals instead.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("KURS_WALUTY", typeof(System.Xml.XmlCDataSection), Order=49)]
		public System.Xml.XmlCDataSection KURS_WALUTY {
			
			get {
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				System.Xml.XmlCDataSection cdata = doc.CreateCDataSection(_kurs_waluty);
				return cdata;
			}
			set {
				_kurs_waluty = value.Value;
			}
		}
		
		/// <summary>
		/// Decimal value fields are always written, because a value type cannot be null. An unset
		/// amount appears in the XML as 0, not as a missing element.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("NOTOWANIE_WALUTY_ILE", typeof(decimal), Order=50)]
		public decimal NOTOWANIE_WALUTY_ILE;
		
		[System.Xml.Serialization.XmlElementAttribute("NOTOWANIE_WALUTY_ZA_ILE", typeof(decimal), Order=51)]
		public decimal NOTOWANIE_WALUTY_ZA_ILE;
		
		[XmlIgnore()]
		public string _data_kursu;
		
		[System.Xml.Serialization.XmlElementAttribute("DATA_KURSU", typeof(System.Xml.XmlCDataSection), Order=52)]
		public System.Xml.XmlCDataSection DATA_KURSU {
			
			get {
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				System.Xml.XmlCDataSection cdata = doc.CreateCDataSection(_data_kursu);
				return cdata;
			}
			set {
				_data_kursu = value.Value;
			}
		}
		
		/// <summary>
		/// KURS_DO_KSIEGOWANIA sits between the first and second rate groups (Order 53). Which
		/// group it picks is not decided in this class.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("KURS_DO_KSIEGOWANIA", typeof(string), Order=53)]
		public string KURS_DO_KSIEGOWANIA;
		
		[XmlIgnore()]
		public string _kurs_waluty_2;
		
		/// <summary>
		/// Second rate group, Orders 54 to 57. Its rate is CDATA-wrapped like the first, while its
		/// two quotation amounts are decimals.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("KURS_WALUTY_2", typeof(System.Xml.XmlCDataSection), Order=54)]
		public System.Xml.XmlCDataSection KURS_WALUTY_2 {
			
			get {
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				System.Xml.XmlCDataSection cdata = doc.CreateCDataSection(_kurs_waluty_2);
				return cdata;
			}
			set {
				_kurs_waluty_2 = value.Value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("NOTOWANIE_WALUTY_ILE_2", typeof(decimal), Order=55)]
		public decimal NOTOWANIE_WALUTY_ILE_2;
		
		[System.Xml.Serialization.XmlElementAttribute("NOTOWANIE_WALUTY_ZA_ILE_2", typeof(decimal), Order=56)]
		public decimal NOTOWANIE_WALUTY_ZA_ILE_2;
		
		/// <summary>
		/// Unlike DATA_KURSU, this date is a plain string field with no CDATA wrapper, so it is
		/// escaped normally and omitted when null.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("DATA_KURSU_2", typeof(string), Order=57)]
		public string DATA_KURSU_2;
		
		[System.Xml.Serialization.XmlElementAttribute("PLATNOSC_VAT_W_PLN", typeof(string), Order=58)]
		public string PLATNOSC_VAT_W_PLN;
		
		/// <summary>
		/// Another decimal, so 0 is written when it is not set. The paired column field that
		/// follows is a string and disappears from the output when null.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("AKCYZA_NA_WEGIEL", typeof(decimal), Order=59)]
		public decimal AKCYZA_NA_WEGIEL;
		
		[System.Xml.Serialization.XmlElementAttribute("AKCYZA_NA_WEGIEL_KOLUMNA_KPR", typeof(string), Order=60)]
		public string AKCYZA_NA_WEGIEL_KOLUMNA_KPR;
		
		/// <summary>
		/// Decimal amount with Order 61, written as 0 when unset, like the other decimals.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("WARTOSC_ZAKUPU", typeof(decimal), Order=61)]
		public decimal WARTOSC_ZAKUPU;
		
		/// <summary>
		/// The XmlElement attribute has no name, so the element is named after the member, ROLNIK.
		/// A null reference leaves the element out, and the nested type's own attributes decide its
		/// contents.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Order=62)]
		public ROLNIK ROLNIK;
		
		/// <summary>
		/// XmlArray writes a POZYCJE wrapper element. With no XmlArrayItem attribute, each entry is
		/// named after its type, POZYCJA. A null list produces no wrapper, while an empty list
		/// produces an empty wrapper.
		/// </summary>
		[System.Xml.Serialization.XmlArrayAttribute("POZYCJE", Order=63)]
		public System.Collections.Generic.List<POZYCJA> POZYCJE;
		
		/// <summary>
		/// Single nested object named after the member. It sits between the item list and the
		/// payment list in the output sequence.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Order=64)]
		public KWOTYDODATKOWE KWOTYDODATKOWE;
		
		/// <summary>
		/// Same wrapper-and-items layout as POZYCJE. Each payment is written under PLATNOSCI as an
		/// element named after its type.
		/// </summary>
		[System.Xml.Serialization.XmlArrayAttribute("PLATNOSCI", Order=65)]
		public System.Collections.Generic.List<PLATNOSC> PLATNOSCI;
		
		/// <summary>
		/// Last element (Order 66). When reading, the serializer fills this list from the ATRYBUTY
		/// wrapper's children, each deserialized as an ATRYBUT.
		/// </summary>
		[System.Xml.Serialization.XmlArrayAttribute("ATRYBUTY", Order=66)]
		public System.Collections.Generic.List<ATRYBUT> ATRYBUTY;
	}
}
