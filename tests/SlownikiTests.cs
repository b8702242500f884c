/*
 * Writes dictionary entries through the ZW classes, or adds rows directly to MagazynDanych tables,
 * then reads them back through the static dictionary caches. These cover currencies, VAT rates,
 * units, discount groups and profiles, payment methods, factors, service staff, company statuses,
 * routes, deliveries, history tables, prefixes and annotations. Caches without a refresh method
 * are emptied by reflection first, so the next read rebuilds them from the tables. Names and
 * numbers carry random parts, so leftovers from earlier runs do not collide with the values looked
 * up.
 */
using System;
using System.Data;
using System.Linq;
using SelroTro.ObiektyDanych;
using SelroTro.Zwrotnica;
using Xunit;

namespace SelroTro.Tests
{
    public class SlownikiTests
    {
        private static readonly Random los = new Random();

        /// <summary>
        /// Empties the singleton of a cache that has no refresh, so that the next call reads the store.
        /// </summary>
        internal static void Zeruj(Type klasa, string pole) =>
            klasa.GetField(pole, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);

        /// <summary>
        /// A row in a store table that no ZW member writes (the ZW read has made the table).
        /// </summary>
        private static void Dodaj(string tabela, params object[] wartosci)
        {
            // The row is added under MagazynDanych.Blokada, so it does not interleave with other
            // code that takes the same lock on the store.
            lock (MagazynDanych.Blokada)
                MagazynDanych.Tabela(tabela).Rows.Add(wartosci);
        }

        /// <summary>
        /// Offsets the store's next id by 100000; for example, a next id of 42 gives 100042.
        /// </summary>
        private static int Id(string tabela) => 100000 + MagazynDanych.NastepnyId(tabela);

        [Fact]
        public void SlownikiZwSlownikow_WalutyVatJednostkiRabaty()
        {
            var zw = new ZWSlowniki();
            // Six hex characters of a new GUID make the names unique to this run.
            string s = Guid.NewGuid().ToString("N").Substring(0, 6);
            // The MP number is drawn from 100000–899999; the second VAT rate and the second unit
            // use nrMP + 1.
            int nrMP = los.Next(100000, 900000);
            // The second currency is saved with the third argument false and is expected to be
            // missing from the name dictionary below.
            int waluta = zw.ZapiszWalute("W" + s, "P" + s, true, false), nieaktywna = zw.ZapiszWalute("N" + s, "P" + s, false, false);
            // The second rate is saved under the lower-case symbol "zw" and looked up below as
            // "ZW".
            int vat = zw.ZapiszStawkeVat("A", 17.5m, false, nrMP), zw0 = zw.ZapiszStawkeVat("zw", 0.25m, false, nrMP + 1);
            // The last argument differs between the two units, and the checks below expect the
            // second unit only in the dictionary that includes inactive units.
            int jm = zw.ZapiszJednostkeMiary("szt" + s, false, nrMP, true), jmN = zw.ZapiszJednostkeMiary("kpl" + s, false, nrMP + 1, false);
            int grupa = zw.ZapiszGrupeRabatowa("G" + s, 'N', 12.5m), profil = zw.ZapiszProfilRabatowy("R" + s);

            Assert.Equal("W" + s, Waluty.OdswiezWaluty()[waluta].Symbol);
            Assert.False(Waluty.ZwrocNazwyWalut().ContainsKey(nieaktywna));

            // StawkiVat has no refresh, so its singleton is emptied to make it read the rates just
            // written.
            Zeruj(typeof(StawkiVat), "_this");
            // The rate is passed as text ("17.5") together with its symbol.
            Assert.Equal(vat, StawkiVat.ZwrocNrStawkiVat("17.5", "A"));
            // The lower-case "zw" is found by "ZW", and the dedicated ZW lookup returns the same
            // number.
            Assert.Equal(zw0, StawkiVat.ZwrocNrStawkiVat("0.25", "ZW"));
            Assert.Equal(zw0, StawkiVat.ZwrocNrStawkiVatZW());
            Assert.Equal(17.5m, StawkiVat.ZwrocWartoscVat()[vat]);
            // Maps the MP number given on save to the local number that the store assigned.
            Assert.Equal(vat, StawkiVat.ZwrocSlownikNrMP_NrLocal()[nrMP]);

            // OdswiezJednMiar includes the inactive unit; ZwrocJednMiarAktywne leaves it out.
            Assert.Equal("kpl" + s, JednostkiMiary.OdswiezJednMiar()[jmN]);
            Assert.Equal("szt" + s, JednostkiMiary.ZwrocJednMiarAktywne()[jm]);
            Assert.False(JednostkiMiary.ZwrocJednMiarAktywne().ContainsKey(jmN));
            Assert.Equal(jmN, JednostkiMiary.ZwrocSlownikNrMP_NrLocal()[nrMP + 1]);

            Assert.Equal("G" + s, GrupyRabatowe.OdswiezGrupyRabatowe()[grupa]);
            var g = GrupyRabatowe.ZwrocGrupyRabatowePrawo()[grupa];
            // The edit right 'N' and the 12.5 minimum margin come back as saved.
            Assert.Equal(new object[] { 'N', 12.5m }, new object[] { g.PrawoEdycji, g.MinMarza });

            Zeruj(typeof(ProfileRabatowe), "pojedynczy");
            Assert.Equal("R" + s, ProfileRabatowe.ZwrocProfileRabatowe()[profil]);
            // Key 0 is present as well, although no profile was saved under it.
            Assert.True(ProfileRabatowe.ZwrocProfileRabatowe().ContainsKey(0));
        }

        [Fact]
        public void SlownikiKontrahenta_SposobyPlatnosciFaktorzyObslugaStatusy()
        {
            var zw = new ZWKontrahent();
            // These loads run first so the tables exist before Dodaj writes rows into them.
            zw.ZaladujSlownikSposobPlatnosci(); zw.ZaladujSlownikFaktor(); zw.ZaladujSlownikObsluga(); zw.ZwrocStatusySpolek(false);
            int sp = Id("SPOSOBY_PLATNOSCI"), fak = Id("FAKTORZY"), obs = Id("OBSLUGA"), st = Id("STATUSY_SPOLEK");
            // Cash, on invoices, not on receipts, settled through an agent ('F').
            Dodaj("SPOSOBY_PLATNOSCI", sp, "Got" + sp, "T", 0, "T", "N", "N", "T", "N", "F", "N", "N", "T", "N");
            Dodaj("FAKTORZY", fak, "Faktor" + fak);
            Dodaj("OBSLUGA", obs, "Obsluga" + obs);
            Dodaj("STATUSY_SPOLEK", st, "Spolka" + st, "T");
            // The refresh changes the static cash id, so both ids are saved here and restored in
            // finally for the tests that follow.
            int gotowka = SposobPlatnosci.GotowkaID, polcard = SposobPlatnosci.PolcardID;
            try
            {
                SposobPlatnosci.Odswiez();
                Assert.Equal("Got" + sp, SposobPlatnosci.ZwrocNazwySposobyPlatnosci()[sp]);
                // After the refresh, the cash id is the id of the row just added.
                Assert.Equal(sp, SposobPlatnosci.GotowkaID);
                // The flags in the row place it among the invoice, agent, card/cash and
                // invoice-correction methods, but not among the receipt methods.
                Assert.Equal(new[] { true, false, true, true, true }, new[] { SposobPlatnosci.ZwrocSlownikFaktura(), SposobPlatnosci.ZwrocSlownikParagon(),
                    SposobPlatnosci.ZwrocSlownikPosrednik(), SposobPlatnosci.ZwrocSlownikKartyGotowka(), SposobPlatnosci.ZwrocSlownikKorektaFA() }
                    .Select(d => d.ContainsKey(sp)));
                Assert.True(SposobPlatnosci.ZwrocSposobyPlatnosciRozliczenia().ContainsKey(0));
            }
            finally
            {
                SposobPlatnosci.GotowkaID = gotowka;
                SposobPlatnosci.PolcardID = polcard;
            }

            Assert.Equal("Faktor" + fak, Faktor.OdswiezFaktorow()[fak]);
            // Factor 0 gives an empty string rather than an error.
            Assert.Equal(string.Empty, Faktor.ZwrocFaktora(0));
            // Obsluga and StatusySpolek are emptied so they are rebuilt with the rows that were
            // added directly to their tables.
            Zeruj(typeof(Obsluga), "pojedynczy");
            Assert.Equal("Obsluga" + obs, Obsluga.ZwrocObslugujacych()[obs]);
            Zeruj(typeof(StatusySpolek), "_this");
            Assert.Equal("Spolka" + st, StatusySpolek.ZwrocSlownikStatusowSpolekNazwa()[st]);
            // The "T" in the status row turns on PeselWymagany.
            Assert.True(StatusySpolek.ZwrocSlownikStatusow()[st].PeselWymagany);
        }

        [Fact]
        public void TrasyDostawyIHistoria()
        {
            // These reads create the TRASY, DOSTAWY and HISTORIA_TABELE tables before rows are
            // added to them.
            new ZWTrasyDostawy().ZwrocSlownikTras(); new ZWTrasyDostawy().ZwrocSlownikDostaw(); new ZWHistoria().ZaladujSlownikHistoriaTabele();
            int trasa = Id("TRASY"), trasaBezKodu = Id("TRASY"), kurier = Id("DOSTAWY"), poczta = Id("DOSTAWY"), hist = Id("HISTORIA_TABELE");
            Dodaj("TRASY", trasa, "Trasa" + trasa, "00-950");
            Dodaj("TRASY", trasaBezKodu, "Trasa" + trasaBezKodu, "");
            Dodaj("DOSTAWY", kurier, "Kurier", 1, "KURIER");
            Dodaj("DOSTAWY", poczta, "Poczta", 2, "POCZTA");
            Dodaj("HISTORIA_TABELE", hist, "TAB" + hist, "TAB" + hist + "_H");
            // All three caches are emptied so their dictionaries are rebuilt with the new rows.
            Zeruj(typeof(Trasy), "_klasaTras");
            Zeruj(typeof(Dostawy), "instancja");
            Zeruj(typeof(HistoriaTabele), "pojedynczy");

            // A route with a postal code is shown as "name - code; "; a route with an empty code
            // shows the name alone.
            Assert.Equal("Trasa" + trasa + " - 00-950; ", Trasy.ZwrocSlownikDoCombo()[trasa]);
            Assert.Equal("Trasa" + trasaBezKodu, Trasy.ZwrocSlownikDoCombo()[trasaBezKodu]);
            // A delivery is shown with its day count in brackets, and the count alone is kept in
            // ZwrocSlowniDniDostaw.
            Assert.Equal("Poczta ( 2d ) ", Dostawy.ZwrocSlownikDoCombo()[poczta]);
            Assert.Equal(2, Dostawy.ZwrocSlowniDniDostaw()[poczta]);
            // Only the delivery whose kind is "KURIER" counts as a courier.
            Assert.Equal(new[] { true, false }, new[] { Dostawy.CzyKurier(kurier), Dostawy.CzyKurier(poczta) });
            // The delivery table is returned with no row filter on its default view.
            Assert.Equal(string.Empty, Dostawy.ZwrocTabeleDostaw().DefaultView.RowFilter);
            Assert.Equal(hist, HistoriaTabele.ZwrocNrTabeli("TAB" + hist));
            Assert.Equal("TAB" + hist + "_H", HistoriaTabele.ZwrocNazweHTabeli("TAB" + hist));
            // An unknown table name gives −1.
            Assert.Equal(-1, HistoriaTabele.ZwrocNrTabeli("brak" + hist));
        }

        [Fact]
        public void Prefiks_ZapisEdycja_PrefiksyIPrzeliczniki()
        {
            string p = "P" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var uzytkownik = new User { Uzyt_id = 5 };
            // The new prefix has id 0, and its description contains an apostrophe that must
            // survive the save and the read-back.
            var nowy = new CLPrefiks(0, p, 1.5m, 20m, 14, 3, true, true, "DPD", "T", "Opis O'Neil");
            Assert.Equal('s', nowy.ZapiszPrefiks(uzytkownik));

            CLPrefiks zapisany = Prefiksy.OdswiezPrefiksy()[p];
            Assert.Equal(new object[] { 1.5m, 20m, 14, 3, "DPD", "Opis O'Neil" },
                new object[] { zapisany.Przelicznik, zapisany.Marza, zapisany.LiczbaDniZapasu, zapisany.CzasDostawy, zapisany.Kurier, zapisany.Opis });
            // The converter cache returns the same 1.5 rate for this prefix.
            Assert.Equal(1.5m, PrzelicznikiPrefiks.OdswiezPrzelicznikPrefiks()[p]);

            var zmieniony = new CLPrefiks(zapisany.Pref_id, p, 2.25m, 20m, 14, 5, true, false, "GLS", "N", "Nowy opis");
            // The edit is given the previously read prefix together with the new values.
            Assert.Equal('s', zmieniony.EdytujPrefiks(zapisany, uzytkownik));
            CLPrefiks odczytany = Prefiksy.OdswiezPrefiksy()[p];
            Assert.Equal(new object[] { 2.25m, 5, false, "GLS", "N", "Nowy opis" },
                new object[] { odczytany.Przelicznik, odczytany.CzasDostawy, odczytany.Oferowany, odczytany.Kurier, odczytany.KontrolaCeny, odczytany.Opis });
            Assert.Equal(2.25m, PrzelicznikiPrefiks.OdswiezPrzelicznikPrefiks()[p]);

            // An inactive prefix leaves the cache.
            var wylaczony = new CLPrefiks(zapisany.Pref_id, p, 2.25m, 20m, 14, 5, false, false, "GLS", "N", "Nowy opis");
            // Only the seventh argument differs from the previous edit, and the prefix then drops
            // out of the cache.
            Assert.Equal('s', wylaczony.EdytujPrefiks(odczytany, uzytkownik));
            Assert.False(Prefiksy.OdswiezPrefiksy().ContainsKey(p));
        }

        [Fact]
        public void Adnotacja_ZapisEdycja()
        {
            string nazwa = "Adn" + Guid.NewGuid().ToString("N");
            var nowa = new Annotation(0, true, nazwa, "Tekst", true, false, true, false, 2, "2%/7", 0, true, false);
            Assert.Equal('s', nowa.ZapiszAdnotacje());
            // Reads the annotation back by its unique name, building it from the first matching
            // row of the Adnotacje table.
            Func<Annotation> odczytaj = () => new Annotation(MagazynDanych.Wybierz(MagazynDanych.Tabela("Adnotacje"), r => r["nazwa"] as string == nazwa).Rows[0]);
            Annotation zapisana = odczytaj();
            Assert.Equal(new object[] { true, true, false, true, false, 2, "2%/7", 0, true, false }, new object[] { zapisana.Active, zapisana.OnInvoice,
                zapisana.OnDelivery, zapisana.OnExportInvoice, zapisana.OnProforma, zapisana.NrWaluty, zapisana.SkontoTerminowe, zapisana.KontrId,
                zapisana.PrzedprocesoweWezwanieDoZaplaty, zapisana.PrzypomnienieOZadluzeniu });

            User poprzedni = User.CurrentUser;
            // The edit runs with user 9 as the current user; the previous user is restored in
            // finally so other tests are not affected.
            User.CurrentUser = new User { Uzyt_id = 9 };
            try
            {
                var zmieniona = new Annotation(zapisana.AnnotationId, false, nazwa, "Nowy tekst", false, true, false, true, 3, "", 0, false, true);
                Assert.Equal('s', zmieniona.EdytujAdnotacje(zapisana));
                Annotation odczytana = odczytaj();
                Assert.Equal(new object[] { false, "Nowy tekst", false, true, false, true, 3, false, true }, new object[] { odczytana.Active, odczytana.Tekst,
                    odczytana.OnInvoice, odczytana.OnDelivery, odczytana.OnExportInvoice, odczytana.OnProforma, odczytana.NrWaluty,
                    odczytana.PrzedprocesoweWezwanieDoZaplaty, odczytana.PrzypomnienieOZadluzeniu });
            }
            finally
            {
                User.CurrentUser = poprzedni;
            }
        }
    }
}
