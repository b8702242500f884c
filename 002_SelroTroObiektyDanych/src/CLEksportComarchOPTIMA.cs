/*
 * Builds the Optima export package for a period of at most 31 days. Document definitions,
 * currencies and payment forms are always fetched. Contractors, sales and purchase VAT registers,
 * KB reports, payments and other outgoing documents are fetched only when the caller selects them.
 * A cancel check follows each stage; on cancel it clears the working folders again and closes the
 * progress form. Every collection is then written out and serialized to XML, and selected ones
 * also go through their chosen-field CSV. Finally the XML fragments, each joined with a base-ID
 * block, are wrapped in PAKIET elements and saved either as one Pakiet.xml or as one file per
 * section in the XML folder.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using SelroTro.ObiektyDanych.EksportComarchOptima;
using SelroTro.Ogolne;
using SelroTro.ObiektyDanych.EksportComarchOptima.v2.wezly;
using SelroTro.ObiektyDanych.EksportComarchOptima.v2.kolekcje;
using Kontrahent = SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly.Kontrahent;
using RejestrZakupuVat = SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly.RejestrZakupuVat;
using Platnosc = SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly.Platnosc;
using DokumentInnyRozchod = SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly.DokumentInnyRozchod;
using SelroTro.ObiektyDanych.Aktyw;
using Kontrahenci = SelroTro.ObiektyDanych.EksportComarchOptima.v3.kolekcje.Kontrahenci;
using RejestryZakupuVat = SelroTro.ObiektyDanych.EksportComarchOptima.v3.kolekcje.RejestryZakupuVat;
using DefinicjeDokumentow = SelroTro.ObiektyDanych.EksportComarchOptima.v3.kolekcje.DefinicjeDokumentow;
using WalutyLista = SelroTro.ObiektyDanych.EksportComarchOptima.v3.kolekcje.WalutyLista;
using FormyPlatnosci = SelroTro.ObiektyDanych.EksportComarchOptima.v3.kolekcje.FormyPlatnosci;
using Platnosci = SelroTro.ObiektyDanych.EksportComarchOptima.v3.kolekcje.Platnosci;
using DokumentyInneRozchod = SelroTro.ObiektyDanych.EksportComarchOptima.v3.kolekcje.DokumentyInneRozchod;
using System.Xml;
using System.Xml.Serialization;

namespace SelroTro.ObiektyDanych
    {
    /// <summary>
    /// wypelnia listy obiektami wygenerowanymi w EksportComarchOptima.v2
    /// i w odpowiedni sposob zapisuje je do plikow (csv, xml).
    /// </summary>
    public class CLEksportComarchOPTIMA
		{
		#region Pola
		private DateTime DataOD;
		private DateTime DataDO;
		private bool ExportDokumentyInneRozchod;
		private Dane comarchOptima;
		#endregion

		/// <summary>
		/// Created once per instance and only appended to by EksportOptima, so a second call on the
		/// same object adds to the rows of the first.
		/// </summary>
		private Kontrahenci kontrahenci = new Kontrahenci();
		private RejestrySprzedazyVat rejestryVatSprzedaz = new RejestrySprzedazyVat();
		private RejestryZakupuVat rejestryVatZakup = new RejestryZakupuVat();
		private RaportyKb raportyKb = new RaportyKb();
		private DefinicjeDokumentow definicjeDokumentow = new DefinicjeDokumentow();
		private WalutyLista waluty = new WalutyLista();
		private FormyPlatnosci formyPlatnosci = new FormyPlatnosci();
		private Platnosci platnosci = new Platnosci();
		private DokumentyInneRozchod dokumentyInneRozchod = new DokumentyInneRozchod();

		private bool ExportKontrahenci = false;
		private bool ExportRejestrVatSprzedaz = false;
		private bool ExportRejestrVatZakup = false;
		private bool ExportJedenPlik = false;
		private bool ExportRaportyKb = false;
		private bool ExportPlatnosci = false;
		private readonly FmProgressDuzy fmProgress = new FmProgressDuzy(string.Empty, 100, 9, false);
		private readonly CLKomunikaty Komunikaty = new CLKomunikaty();

        /// <summary>
        /// wypelnia listy obiektami wygenerowanymi w EksportComarchOptima.v2
        /// i w odpowiedni sposob zapisuje je do plikow (csv, xml).
        /// </summary>
        /// <param name="dataOd">poczatek okresu</param>
        /// <param name="dataDo">koniec okresu</param>
		public void EksportOptima(DateTime dataOd, DateTime dataDo, bool kontrahenci, bool rejestrVatSprzedaz,
			bool rejestrVatZakup, bool raportyKb, bool platnosci, bool dokumentyInneRozchod, bool jedenPlik, string bazaZrdId, string bazaDokId, bool platnosciZDokumentow)
			{
			// Semicolon-separated, with numeric values written as text; these static settings stay
			// in force for any CSV written afterwards, including by the Klasyka export.
			CSVKonfiguracja.Separator = ';';
			CSVKonfiguracja.Ogranicznik = '"';
			CSVKonfiguracja.NumeryczneJakoTekst = true;
			CSVKonfiguracja.NiedozwoloneZnaki = new[] { ';', '"' };

			// to używane przez optimę
			comarchOptima = new Dane(dataOd, dataDo);

			// okres utworzenia plików dla Optimy powinien być nie dłuższy niż miesiąc
			if (((dataDo - dataOd).Days) > 31)
				{
				// TimeSpan.Days counts whole days, so 1 Jan 00:00 to 1 Feb 00:00 (31 days) passes,
				// while 1 Jan to 2 Feb (32 days) shows the warning and returns before the progress
				// form or any folder is touched.
				Komunikaty.Uwaga(1871);
				return;
				}

			fmProgress.Pokaz();
			fmProgress.ZmienTekst(Komunikaty.ZwrocTekst(1869));
			fmProgress.ResetDolny();
			fmProgress.UstawZakres(3);

			// Clears v2 and v2wzorcowe and creates the XML folder before any data is fetched, so
			// files left by an earlier run are gone when this run writes its own.
			OczyscFormularz();

			fmProgress.KrokGlowny();

			// The flags are kept in fields because buduj reads them when it assembles the single
			// package.
			DataOD = dataOd;
			DataDO = dataDo;
			ExportKontrahenci = kontrahenci;
			ExportRejestrVatSprzedaz = rejestrVatSprzedaz;
			ExportRejestrVatZakup = rejestrVatZakup;
			ExportJedenPlik = jedenPlik;
			ExportRaportyKb = raportyKb;
			ExportPlatnosci = platnosci;
			ExportDokumentyInneRozchod = dokumentyInneRozchod;

			// One document per section; wczytajWybranePolaZPakietu loads each with its
			// collection's serialized XML, and all nine are filled even for sections that are not
			// selected.
			var wczytanyPlikSp = new XmlDocument();
			var wczytanyPlikZa = new XmlDocument();
			var wczytanyPlikKo = new XmlDocument();
			var wczytanyPlikKb = new XmlDocument();
			var wczytanyPlikDok = new XmlDocument();
			var wczytanyPlikBan = new XmlDocument();
			var wczytanyPlikWal = new XmlDocument();
			var wczytanyPlikFor = new XmlDocument();
			var wczytanyPlikRoz = new XmlDocument();

			#region Wczytaj wybrane pola

			fmProgress.ZmienTekst(Komunikaty.ZwrocTekst(1885));
			fmProgress.ResetDolny();
			// Definitions, currencies and payment forms are fetched regardless of the flags, as
			// both output modes always include their sections.
			definicjeDokumentow.AddRange(comarchOptima.ZwrocDefinicjeDokumentow());
			if (SprawdźAnulowanie(fmProgress))
				return;
			fmProgress.ResetDolny();
			waluty.AddRange(comarchOptima.ZwrocWaluty());
			if (SprawdźAnulowanie(fmProgress))
				return;
			fmProgress.ResetDolny();
			formyPlatnosci.AddRange(comarchOptima.ZwrocFormyPlatnosci());
			fmProgress.KrokGlowny();

			if (SprawdźAnulowanie(fmProgress))
				return;
			#endregion

			fmProgress.ZmienTekst(Komunikaty.ZwrocTekst(1868));
			fmProgress.ResetDolny();
			// An unselected section adds an empty list, so its collection stays empty but is still
			// serialized and written below.
			this.kontrahenci.AddRange(ExportKontrahenci ? comarchOptima.ZwrocKontrahentow(fmProgress) : new List<Kontrahent>());
			fmProgress.KrokGlowny();

			if (SprawdźAnulowanie(fmProgress))
				return;
			fmProgress.ZmienTekst(Komunikaty.ZwrocTekst(1872));
			fmProgress.ResetDolny();
			rejestryVatSprzedaz.AddRange(ExportRejestrVatSprzedaz ? comarchOptima.ZwrocRejestrSprzedazyVAT(fmProgress, platnosciZDokumentow) : new List<RejestrSprzedazyVat>());
			fmProgress.KrokGlowny();

			if (SprawdźAnulowanie(fmProgress))
				return;
			fmProgress.ZmienTekst(Komunikaty.ZwrocTekst(1860));
			fmProgress.ResetDolny();
			rejestryVatZakup.AddRange(ExportRejestrVatZakup ? comarchOptima.ZwrocRejestrZakupuVAT(fmProgress, platnosciZDokumentow) : new List<RejestrZakupuVat>());
			fmProgress.KrokGlowny();

			if (SprawdźAnulowanie(fmProgress))
				return;
			fmProgress.ZmienTekst(Komunikaty.ZwrocTekst(1861));
			fmProgress.ResetDolny();
			this.raportyKb.AddRange(ExportRaportyKb ? comarchOptima.ZwrocRaportyKb(fmProgress) : new List<RaportKB>());
			fmProgress.KrokGlowny();

			if (SprawdźAnulowanie(fmProgress))
				return;
			fmProgress.ZmienTekst(Komunikaty.ZwrocTekst(1886));
			fmProgress.ResetDolny();
			// Payments are fetched after both VAT registers because ZwrocPlatnosci receives them;
			// when a register is unselected, it receives that register empty.
			this.platnosci.AddRange(ExportPlatnosci ? comarchOptima.ZwrocPlatnosci(fmProgress, rejestryVatSprzedaz, rejestryVatZakup) : new List<Platnosc>());
			fmProgress.KrokGlowny();

			if (SprawdźAnulowanie(fmProgress))
				return;
			fmProgress.ZmienTekst(Komunikaty.ZwrocTekst(1887));
			fmProgress.ResetDolny();
			this.dokumentyInneRozchod.AddRange(ExportDokumentyInneRozchod ? comarchOptima.ZwrocDokumentyInneRozchod(fmProgress) : new List<DokumentInnyRozchod>());
			fmProgress.KrokGlowny();

			if (SprawdźAnulowanie(fmProgress))
				return;
			fmProgress.ZmienTekst(Komunikaty.ZwrocTekst(1862));
			fmProgress.UstawZakres(4);
			fmProgress.ResetDolny();
			// Called for every collection, whether or not its section was selected.
			this.kontrahenci.ZapiszPlikWybranychPolWzor();
			rejestryVatSprzedaz.ZapiszPlikWybranychPolWzor();
			rejestryVatZakup.ZapiszPlikWybranychPolWzor();
			this.raportyKb.ZapiszPlikWybranychPolWzor();
			definicjeDokumentow.ZapiszPlikWybranychPolWzor();
			waluty.ZapiszPlikWybranychPolWzor();
			formyPlatnosci.ZapiszPlikWybranychPolWzor();
			this.platnosci.ZapiszPlikWybranychPolWzor();
			this.dokumentyInneRozchod.ZapiszPlikWybranychPolWzor();

			// The first three always run the CSV step, since dodaj defaults to true; the
			// alternative name for currencies gives WALUTYLISTA.csv.
			wczytajWybranePolaZPakietu(definicjeDokumentow, wczytanyPlikDok, "s2_DefinicjeDok");
			wczytajWybranePolaZPakietu(waluty, wczytanyPlikWal, "s21_Waluty", "WalutyLista");
			wczytajWybranePolaZPakietu(formyPlatnosci, wczytanyPlikFor, "xs3_FormyPlat");
			fmProgress.Krok();
			// From here the section's flag decides whether the CSV step runs; the XML document is
			// loaded either way.
			wczytajWybranePolaZPakietu(this.kontrahenci, wczytanyPlikKo, "k2_Kontrahent", null, ExportKontrahenci);
			fmProgress.Krok();
			wczytajWybranePolaZPakietu(rejestryVatSprzedaz, wczytanyPlikSp, "s2_SprzedazVAT", null, ExportRejestrVatSprzedaz);
			fmProgress.Krok();
			wczytajWybranePolaZPakietu(rejestryVatZakup, wczytanyPlikZa, "k2_ZakupVAT", null, ExportRejestrVatZakup);
			fmProgress.Krok();
			wczytajWybranePolaZPakietu(this.raportyKb, wczytanyPlikKb, "sd2_RaporKB", null, ExportRaportyKb);
			fmProgress.Krok();
			wczytajWybranePolaZPakietu(this.platnosci, wczytanyPlikBan, "xs3_PlatnosciBank", null, ExportPlatnosci);
			fmProgress.Krok();
			wczytajWybranePolaZPakietu(this.dokumentyInneRozchod, wczytanyPlikRoz, "DokRozch", null, ExportDokumentyInneRozchod);
			fmProgress.Krok();

			// Serializes a CLBazowa holding both database IDs; its inner XML becomes the base
			// block repeated in every section.
			var xw = new XmlDocument();
			var xs = new XmlSerializer(typeof(CLBazowa));
			using (var stream = new MemoryStream())
				{
				var bazowa = new CLBazowa();
				bazowa.BAZA_DOK_ID = bazaDokId;
				bazowa.BAZA_ZRD_ID = bazaZrdId;
				xs.Serialize(stream, bazowa);
				stream.Position = 0;
				xw.Load(stream);
				}

			// Index 1 skips the XML declaration the serializer writes first and takes the root
			// element.
			var wczytane = xw.ChildNodes[1];
			var p1 = wczytanyPlikKo.ChildNodes[1];
			var p2 = wczytanyPlikSp.ChildNodes[1];
			var p3 = wczytanyPlikZa.ChildNodes[1];
			var p4 = wczytanyPlikKb.ChildNodes[1];
			var p5 = wczytanyPlikBan.ChildNodes[1];
			var p6 = wczytanyPlikWal.ChildNodes[1];
			var p7 = wczytanyPlikFor.ChildNodes[1];
			var p8 = wczytanyPlikRoz.ChildNodes[1];
			var p9 = wczytanyPlikDok.ChildNodes[1];

			// The argument order passes p9 as definitions, p5 as payments and p8 as outgoing
			// documents, matching the parameter order of buduj.
			if (ExportJedenPlik)
				{
				//Eksport do jednego pliku
				dodajDoPliku(p1, p2, p3, p4, p9, p6, p7, p5, p8, wczytane);
				}
			else
				{
				// Each section goes to its own file named after the element name passed in, e.g.
				// XML\s21_Waluty.xml; both VAT files are written when either register is selected.
				dodajDoPliku("s2_DefinicjeDok", p9, wczytane);
				dodajDoPliku("s21_Waluty", p6, wczytane);
				dodajDoPliku("xs3_FormyPlat", p7, wczytane);
				if (ExportKontrahenci)
					dodajDoPliku("k2_Kont_Sprzedawca", p1, wczytane);
				if (ExportRejestrVatSprzedaz || ExportRejestrVatZakup)
					{
					dodajDoPliku("s2_SprzedazVAT", p2, wczytane);
					dodajDoPliku("k2_ZakupVAT", p3, wczytane);
					}
				if (ExportRaportyKb)
					dodajDoPliku("d2_RaporKB", p4, wczytane);
				if (ExportPlatnosci)
					dodajDoPliku("xs3_PlatnosciBank", p5, wczytane);
				if (ExportDokumentyInneRozchod)
					dodajDoPliku("DokRozch", p8, wczytane);
				}
			fmProgress.KrokGlowny();
			fmProgress.Zamknij();
			MessageBox.Show(Komunikaty.ZwrocTekst(1863));
			}

		/// <summary>
		/// Serializes the collection through an indenting XmlWriter over a memory stream. When
		/// dodaj is set, it reads the field selection from nazwaPliku.csv. It then writes the
		/// chosen properties to a CSV named after alternatywnaNazwa or the type name, upper-cased;
		/// for example, Kontrahenci gives KONTRAHENCI.csv. Finally it rewinds the stream and loads
		/// it into p.
		/// </summary>
		private void wczytajWybranePolaZPakietu(ICSVEksportowalnaLista dane, XmlDocument p, string nazwaPliku, string alternatywnaNazwa = null, bool dodaj = true)
			{
			var xs = new XmlSerializer(dane.GetType());
			using (var stream = new MemoryStream())
				using (var sw = new StreamWriter(stream))
					using (var writer = XmlWriter.Create(sw, new XmlWriterSettings() { Indent = true }))
						{
						xs.Serialize(writer, dane);
						if (dodaj)
							{
							dane.WczytajWybranePolaZPliku(nazwaPliku + ".csv");
							dane.ZapiszCSVWybraneProp((alternatywnaNazwa == null ? dane.GetType().Name.ToUpper() : alternatywnaNazwa.ToUpper()) + ".csv", false, null, null);
							}
						stream.Position = 0;
						p.Load(stream);
						}
			}

		/// <summary>
		/// On cancel it runs OczyscFormularz again, emptying v2 and v2wzorcowe, then closes the
		/// form; every caller returns when this yields true.
		/// </summary>
		private bool SprawdźAnulowanie(FmProgressDuzy p)
			{
			if (p.Anuluj)
				{
				OczyscFormularz();
				p.Zamknij();
				return true;
				}

			return false;
			}

        /// <summary>
        /// tworzy katalogi i kasuje pliki
        /// </summary>
        private void OczyscFormularz()
            {
            // Paths are concatenated directly, so SciezkaImportEksport must end with a directory
            // separator; only files directly inside v2 and v2wzorcowe are deleted.
            string sciezka = CLOgolne.SciezkaImportEksport;

			if (!Directory.Exists(sciezka + @"XLS"))
				Directory.CreateDirectory(sciezka + @"XLS");

			fmProgress.Krok();
			if (!Directory.Exists(sciezka + @"v1"))
				Directory.CreateDirectory(sciezka + @"v1");

			fmProgress.Krok();
			if (!Directory.Exists(sciezka + @"v2"))
				{
				Directory.CreateDirectory(sciezka + @"v2");
				}
			else
				{
				string[] filePaths = Directory.GetFiles(sciezka + @"v2");
				foreach (string filePath in filePaths)
					File.Delete(filePath);
				}

			fmProgress.Krok();
			if (!Directory.Exists(sciezka + @"v2wzorcowe"))
				{
				Directory.CreateDirectory(sciezka + @"v2wzorcowe");
				}
			else
				{
				string[] filePaths = Directory.GetFiles(sciezka + @"v2wzorcowe");
				foreach (string filePath in filePaths)
					File.Delete(filePath);
				}
			// The XML files are written here.
			Directory.CreateDirectory(sciezka + @"XML");
			fmProgress.Krok();
            }

		/// <summary>
		/// Writes the whole package as XML\Pakiet.xml without an XML declaration; LoadXml parses
		/// the string from buduj first, so a malformed fragment throws before the file is opened.
		/// </summary>
		private void dodajDoPliku(XmlNode nowy1, XmlNode nowy2, XmlNode nowy3, XmlNode nowy4, XmlNode nowy5, XmlNode nowy6, XmlNode nowy7, XmlNode nowy8, XmlNode nowy9, XmlNode wczytane)
			{
			XmlDocument xd = new XmlDocument();
			var XML = buduj(nowy1.InnerXml, nowy2.InnerXml, nowy3.InnerXml, nowy4.InnerXml, nowy5.InnerXml, nowy6.InnerXml, nowy7.InnerXml, nowy8.InnerXml, nowy9.InnerXml, wczytane.InnerXml);
			xd.LoadXml(XML);
			var path = System.IO.Path.Combine(CLOgolne.SciezkaImportEksport + @"XML\", "Pakiet.xml");
			using (StreamWriter sw = new StreamWriter(path))
			using (XmlWriter wr = XmlWriter.Create(sw, new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true }))
				{
				xd.WriteTo(wr);
				wr.Flush();
				wr.Close();
				}
			}

		/// <summary>
		/// Writes one section to its own file, keeping the XML declaration, with the section
		/// element nested in PAKIET.
		/// </summary>
		private void dodajDoPliku(string nazwaElementu, XmlNode nowy, XmlNode nowy2)
			{
			XmlDocument xd = new XmlDocument();
			var XML = buduj(nazwaElementu, nowy.InnerXml, nowy2.InnerXml);
			xd.LoadXml(XML);
			var path = System.IO.Path.Combine(CLOgolne.SciezkaImportEksport + @"XML\", nazwaElementu + ".xml");
			using (StreamWriter sw = new StreamWriter(path))
			using (XmlWriter wr = XmlWriter.Create(sw, new XmlWriterSettings { Indent = true }))
				{
				xd.WriteTo(wr);
				wr.Flush();
				wr.Close();
				}
			}

		/// <summary>
		/// Wraps the concatenated fragments in one upper-cased element: buduj("s21_Waluty", [a, b])
		/// gives &lt;S21_WALUTY&gt;ab&lt;/S21_WALUTY&gt;; empty fragments add nothing.
		/// </summary>
		private string buduj(string nazwaElementu, string[] nowe)
			{
			var nagEl = "<" + nazwaElementu.ToUpper() + ">";
			var nagElZam = "</" + nazwaElementu.ToUpper() + ">";
			var stWp = new StringBuilder();
			stWp.Append(nagEl);
			foreach (var nowyElement in nowe)
				stWp.Append(nowyElement);
			stWp.Append(nagElZam);

			return stWp.ToString();
			}

		/// <summary>
		/// The opening and closing names come from separate arguments; every caller passes "Pakiet"
		/// for both, giving &lt;PAKIET&gt;...&lt;/PAKIET&gt;.
		/// </summary>
		private string buduj(string nazwaElementu, string naElNadrz, string[] nowe)
			{
			var nagEl = "<" + nazwaElementu.ToUpper() + ">";
			var nagElZam = "</" + naElNadrz.ToUpper() + ">";
			var stWp = new StringBuilder();
			stWp.Append(nagEl);
			foreach (var nowyElement in nowe)
				stWp.Append(nowyElement);
			stWp.Append(nagElZam);
			{
			return stWp.ToString();
			}
			}

		/// <summary>
		/// Each section places the base block before its data. Sections whose flag is off become
		/// empty strings and drop out of the package, while currencies, definitions and payment
		/// forms are always present, in that order at the front.
		/// </summary>
		private string buduj(string kontrahenciXml, string sprzedazXml, string zakupXml, string raportyXml, string definicjeXml, string walutyXml, string formyXml, string platnosciXml, string rozchodXml, string bazowaXml)
			{
			var Wp = buduj("s21_Waluty", new[] { bazowaXml, walutyXml });
			var Wp1 = buduj("s2_DefinicjeDok", new[] { bazowaXml, definicjeXml });
			var Wp2 = buduj("xs3_FormyPlat", new[] { bazowaXml, formyXml });
			var Wp3 = ExportKontrahenci ? buduj("kh_Kontrahent", new[] { bazowaXml, kontrahenciXml }) : string.Empty;
			var Wp4 = ExportRejestrVatSprzedaz ? buduj("sprzedazVAT", new[] { bazowaXml, sprzedazXml }) : string.Empty;
			var Wp5 = ExportRejestrVatZakup ? buduj("zakupVAT", new[] { bazowaXml, zakupXml }) : string.Empty;
			var Wp6 = ExportRaportyKb ? buduj("raportKB", new[] { bazowaXml, raportyXml }) : string.Empty;
			var Wp7 = ExportPlatnosci ? buduj("kh_PlatnosciBank", new[] { bazowaXml, platnosciXml }) : string.Empty;
			var Wp8 = ExportDokumentyInneRozchod ? buduj("dokRozchod", new[] { bazowaXml, rozchodXml }) : string.Empty;
			return buduj("Pakiet", "Pakiet", new[] { Wp, Wp1, Wp2, Wp3, Wp4, Wp5, Wp6, Wp7, Wp8 });
			}

		/// <summary>
		/// Here the section data comes first and the base block second, the reverse of the order in
		/// the single package; the result is
		/// &lt;PAKIET&gt;&lt;NAME&gt;data+base&lt;/NAME&gt;&lt;/PAKIET&gt;.
		/// </summary>
		private string buduj(string nazwaElementu, string nowy, string nowy2)
			{
			var Wp = buduj(nazwaElementu, new[] { nowy, nowy2 });
			return buduj("Pakiet", "Pakiet", new[] { Wp });
			}

		}
	}
