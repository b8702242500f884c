/*
 * Exercises the purchasing side against shared global state: supplier deliveries
 * (CLDokumentDostawy) with items, main/core pairs, VAT switches, shortage documents, checking
 * marks and partial PZ receipts; returns to the supplier (CLDokumentWZZwrotu); and goods exchanges
 * (CLDokumentZamianyTowarowej). The constructor builds what every test uses: a current user, a
 * currency with a 4.25 rate in a table dated today, the 23% and 0% VAT rates, and a supplier.
 * Dispose removes the rate table and restores the user. Artykul, Stan and Naglowek let each test
 * create fresh articles, read their stock in warehouse Mag and read a document's header row
 * straight from MagazynDanych. xUnit builds a new instance for each test, so each test gets its
 * own marker, currency and supplier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelroTro.ObiektyDanych;
using SelroTro.Ogolne;
using SelroTro.Zwrotnica;
using Xunit;

namespace SelroTro.Tests
{
    /// <summary>
    /// Supplier deliveries, returns and goods exchanges for a supplier saved through CLKontrahent,
    /// in a foreign currency at today's NBP rate; the current user is set and restored.
    /// </summary>
    [Collection("StanGlobalny")]
    public class ZakupyTests : IDisposable
    {
        /// <summary>
        /// Warehouse number used for every document, article stock read and shelf location in this
        /// class.
        /// </summary>
        internal const int Mag = 9301;
        /// <summary>
        /// Captured at construction so Dispose can put the global current user back, whatever a
        /// test set it to.
        /// </summary>
        private readonly User poprzedni = User.CurrentUser;
        /// <summary>
        /// One instance both creates the rate table in the constructor and deletes it in Dispose.
        /// </summary>
        private readonly CLKursy kursy = new CLKursy();
        /// <summary>
        /// "Z" plus 8 upper-case hex digits from a new GUID, e.g. "Z1A2B3C4D". It makes the
        /// supplier's short name, the rate-table name and the invoice number unique to this
        /// instance, and its first 4 characters become the currency code.
        /// </summary>
        internal readonly string znacznik = "Z" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
        /// <summary>
        /// Set once in the constructor and read by the tests: the new currency, its rate table, the
        /// saved supplier and the number of the 23% VAT rate.
        /// </summary>
        internal readonly int waluta, tabela, kontrahent, vat;

        public ZakupyTests()
        {
            // The user is global. Id 904 and this name are what the checking marks later record,
            // as the "904|" prefix and SprawdzonaUzytMag show.
            User.CurrentUser = new User { Uzyt_id = 904, NazwiskoImie = "Zaopatrzeniowiec Jan" };
            var zw = new ZWSlowniki();
            // The currency code is the marker's first 4 characters, e.g. "Z1A2". The currency list
            // is refreshed right after saving, before any delivery uses the new currency.
            waluta = zw.ZapiszWalute(znacznik.Substring(0, 4), "P", true, false);
            Waluty.OdswiezWaluty();
            // A 'K' table named "NBP/" plus the marker, valid from today to today. NowaDostawa
            // passes this same table id and name.
            tabela = kursy.ZapiszEdytujTabeleKursow('K', "NBP/" + znacznik, DateTime.Now.Date, DateTime.Now.Date);
            // Every delivery here uses the rate 4.25. For example, 325 net × 4.25 = 1381.25 PLN in
            // the summary check.
            kursy.EdytujKurs(tabela, waluta, 4.25m);
            // Only the 23% rate's number is kept. The 0% rate saved next is the one the export
            // case expects on every item.
            vat = zw.ZapiszStawkeVat("A", 23m, false, 0);
            zw.ZapiszStawkeVat("0", 0m, false, 0);
            // StawkiVat's _this is reset through SlownikiTests.Zeruj after both rates are saved
            // and before any item is given a rate.
            SlownikiTests.Zeruj(typeof(StawkiVat), "_this");
            // The supplier is named from the marker, and Rabaty is an empty dictionary when it is
            // saved.
            var k = new CLKontrahent { Nazwa = "Dostawca " + znacznik, Skrot = znacznik, Nipx = "1234563218", Fiks = znacznik, Kod = "00-950", Miejscowosc = "Warszawa",
                Rabaty = new Dictionary<int, CLRabat>() };
            // ZapiszKontrahenta reports success as 's' and gives the new id through out. If saving
            // fails, construction fails before any test body runs.
            Assert.Equal('s', k.ZapiszKontrahenta(out kontrahent));
        }

        /// <summary>
        /// Deletes only the rate table and restores the user. Currencies, VAT rates, suppliers,
        /// articles and documents made by the tests stay, each named by its own marker.
        /// </summary>
        public void Dispose()
        {
            kursy.UsunTabKursow(tabela);
            User.CurrentUser = poprzedni;
        }

        /// <summary>
        /// A saved article (kind 'T', or 'K' for a regenerated core) loaded with its stock in Mag,
        /// at that shelf location.
        /// </summary>
        internal CLArtykul Artykul(char rodzaj = 'T', string lokalizacja = "")
        {
            // The index is "I" plus 10 upper-case hex digits, so every call makes a new article,
            // even within one test.
            string indeks = "I" + Guid.NewGuid().ToString("N").Substring(0, 10).ToUpperInvariant();
            // Base selling price 50 and the class's 23% rate. Rodzaj 'K' marks the article that is
            // used as a regenerated core in the pair tests.
            var a = new CLArtykul { Prefiks = "ZK", Indeks = indeks, PrefiksIndeks = "ZK" + indeks, Nazwa = "Art " + indeks, Rodzaj = rodzaj, NrStawkiVat = vat,
                Aktywny = true, PodstawowaCenaZbytu = 50m, WysylkaKurier = "N", WyprzedazStan = -1 };
            // ZapiszArtykul returns 's' on success and fills Art_id, which the reload below uses.
            Assert.Equal('s', a.ZapiszArtykul(0));
            // The article is reloaded to get its warehouse data for Mag. Its shelf location is
            // then set and saved through the record's own Mag_id.
            CLDaneMagazynowe m = CLArtykul.ZwrocArtykul(a.Art_id, 0, 0, true, Mag).Magazyny[Mag];
            m.Lokalizacja = lokalizacja;
            Assert.Equal('s', m.AktualizujDaneMagazynowe(m.Mag_id));
            // Loaded again, so the returned object carries the saved location that the sorting
            // test depends on.
            return CLArtykul.ZwrocArtykul(a.Art_id, 0, 0, true, Mag);
        }

        /// <summary>
        /// Reloads the article on each call, so the stock reflects the latest save. New articles
        /// start at 0, so a return of 3 reads as -3.
        /// </summary>
        internal static decimal Stan(CLArtykul a) => CLArtykul.ZwrocArtykul(a.Art_id, 0, 0, true, Mag).Magazyny[Mag].StanCalkowity;

        /// <summary>
        /// Every delivery uses the class supplier, the 4.25 rate, the class table and its name,
        /// warehouse Mag and the invoice number "FV/" plus the marker. Only the currency varies, so
        /// passing int.MaxValue gives a currency with no rate.
        /// </summary>
        private CLDokumentDostawy NowaDostawa(int nrWaluty)
        {
            return new CLDokumentDostawy(kontrahent, nrWaluty, 4, 4.25m, tabela, "NBP/" + znacznik, Mag, false, 3) { Numer_FaktDost = "FV/" + znacznik };
        }

        /// <summary>
        /// Returns the first row of the dokumenty_dostawy table whose dokdost_id matches. The
        /// return test also reads its WzD header here by DokWZD_id.
        /// </summary>
        private static System.Data.DataRowView Naglowek(int id) =>
            MagazynDanych.Wybierz(MagazynDanych.Tabela("dokumenty_dostawy"), r => (int)r["dokdost_id"] == id).DefaultView[0];

        /// <summary>
        /// Delivery in the class currency. Saving stores the rate, table id and invoice number in
        /// the header. Items are added singly and as a main/core pair, and then the totals are
        /// recomputed.
        /// </summary>
        [Fact]
        public void Dostawa_WWalucie_PozycjeZRegeneracja_Podsumowanie()
        {
            CLDokumentDostawy dok = NowaDostawa(waluta);
            Assert.True(dok.Zapisz());
            Assert.Equal(new object[] { 4.25m, tabela, "FV/" + znacznik }, new[] { Naglowek(dok.DokDost_id)["kurs"], Naglowek(dok.DokDost_id)["id_tab_kursu"], Naglowek(dok.DokDost_id)["numer_fakt_dost"] });
            Assert.NotEmpty(dok.Numer);

            var p = new CLPozycjaDostawy(Artykul(), 10, 10, 12.5m, vat, string.Empty, 20m);
            var glowna = new CLPozycjaDostawy(Artykul(), 2, 2, 100m, vat, string.Empty, 0m);
            var rdzen = new CLPozycjaDostawy(Artykul('K'), 2, 2, 0m, vat, string.Empty, 0m);
            // p is added alone. glowna is added together with its core rdzen, which links the two.
            Assert.True(dok.DodajPozycje(p, null, true));
            Assert.True(dok.DodajPozycje(glowna, rdzen, true));
            // After the pair is added, the main item's Regeneracja_id is the core's Poz_id. The
            // core takes Lp 3, after p (1) and glowna (2).
            Assert.Equal(new[] { rdzen.Poz_id, 3 }, new[] { glowna.Regeneracja_id, rdzen.Lp });
            // An article the server does not know gives no item; no pair means nothing to remove.
            Assert.False(dok.DodajPozycje(new CLPozycjaDostawy(new CLArtykul { Art_id = int.MaxValue }, 1, 1, 1m, vat, string.Empty, 0m), null, true));
            Assert.False(dok.UsunPozycje(null, null, false));
            // The refused calls left the list at the three items.
            Assert.Equal(3, dok.Lista_Pozycji.Count);

            // Worked totals: quantity 10 + 2 + 2 = 14; net 10 × 12.5 + 2 × 100 + 2 × 0 = 325, so
            // the last constructor argument (20) does not enter the net; VAT 23% of 325 = 74.75.
            // zerowaCenaReg is true because the core's price is 0.
            dok.PrzeliczDokument(out bool zerowaCena, out bool zerowaCenaReg);
            Assert.Equal(new object[] { false, true, 3, 14m, 325m, 74.75m }, new object[] { zerowaCena, zerowaCenaReg, dok.Podsumowanie.LiczbaPozycji,
                dok.Podsumowanie.Ilosc, dok.Podsumowanie.Netto, dok.Podsumowanie.WartoscVat });
            Assert.Equal(1381.25m, dok.Podsumowanie.NettoPLN);
        }

        [Fact]
        public void Dostawa_WalutaBezKursuNBP_Odrzucona()
        {
            // A currency the rate service does not know: the lookup of the day's rate throws.
            Assert.Throws<KeyNotFoundException>(() => NowaDostawa(int.MaxValue).Zapisz());
            // A supplier the server does not know gives no document.
            var obcy = new CLDokumentDostawy(int.MaxValue, waluta, 4, 0m, 0, string.Empty, Mag, false, 3);
            Assert.False(obcy.Zapisz());
        }
        /// <summary>
        /// Edits the header remarks, one item's quantities and price, removes a core from its pair,
        /// switches VAT rates, builds the shortage document and deletes the delivery.
        /// </summary>
        [Fact]
        public void Dostawa_EdycjaPozycjiStawekBrakowIUsuniecie()
        {
            CLDokumentDostawy dok = NowaDostawa(waluta);
            Assert.True(dok.Zapisz());
            var p = new CLPozycjaDostawy(Artykul(), 10, 10, 12.5m, vat, string.Empty, 20m);
            var glowna = new CLPozycjaDostawy(Artykul(), 2, 2, 100m, vat, string.Empty, 0m);
            // The core is priced 30 here, unlike the summary test.
            var rdzen = new CLPozycjaDostawy(Artykul('K'), 2, 2, 30m, vat, string.Empty, 0m);
            dok.DodajPozycje(p, null, true);
            dok.DodajPozycje(glowna, rdzen, true);

            dok.Uwagi = "Zmienione " + znacznik;
            // Edytuj writes the changed remarks into the header row.
            Assert.True(dok.Edytuj());
            Assert.Equal(dok.Uwagi, Naglowek(dok.DokDost_id)["uwagi"]);
            p.IloscZDokumentu = 8; p.IloscWDostawie = 7; p.CenaNetto = 11m;
            // EdytujPozycje returns 1 for a single item with no core. The pair edit in the
            // exchange test returns 2.
            Assert.Equal(1, dok.EdytujPozycje(p, null, "uwaga"));
            // OdswiezPozycje rereads the item: quantities 8 and 7, price 11, Lp 1, nothing on
            // stock because no PZ exists yet, and the article's prefix plus index.
            CLPozycjaDostawy odswiezona = dok.OdswiezPozycje(p);
            Assert.Equal(new object[] { 8m, 7m, 11m, 1, 0m, p.Artykul.PrefiksIndeks }, new object[] { odswiezona.IloscZDokumentu, odswiezona.IloscWDostawie,
                odswiezona.CenaNetto, odswiezona.Lp, odswiezona.IloscNaStanie, odswiezona.Artykul.Prefiks + odswiezona.Artykul.Indeks });

            // The core removed alone: its item stays, without a pair.
            Assert.True(dok.UsunPozycje(null, rdzen, false));
            // Removing the core clears the main item's Regeneracja_id to 0.
            Assert.Equal(0, dok.OdswiezPozycje(glowna).Regeneracja_id);
            Assert.Equal(2, dok.Lista_Pozycji.Count);

            // Export delivery: every item at the 0% rate; back to the articles' own rate.
            Assert.True(dok.AktualizujStawkiVatPozycji(true));
            // ZwrocWartoscVat maps a rate number to its percentage, and every item's rate maps to
            // 0.
            Assert.All(dok.Lista_Pozycji.Values, x => Assert.Equal(0m, StawkiVat.ZwrocWartoscVat()[x.Stawka_vat_nr]));
            Assert.True(dok.AktualizujStawkiVatPozycji(false));
            // After false, every item carries the class's 23% rate number vat again.
            Assert.All(dok.Lista_Pozycji.Values, x => Assert.Equal(vat, x.Stawka_vat_nr));

            // EdytujBraki creates the shortage document and stores its id in the header's
            // dokbraki_id.
            Assert.True(dok.EdytujBraki());
            Assert.NotEqual(0, Naglowek(dok.DokDost_id)["dokbraki_id"]);
            // Edited again, the delivery keeps its one shortage document.
            object brakiId = Naglowek(dok.DokDost_id)["dokbraki_id"];
            Assert.True(dok.EdytujBraki());
            Assert.Equal(brakiId, Naglowek(dok.DokDost_id)["dokbraki_id"]);
            // ZwrocDokumentBrakow finds the shortage document by delivery id. It carries the
            // supplier, its short name (the marker), warehouse Mag, the delivery's number as the
            // linked document and the rate 4.25.
            CLDokumentMag braki = CLDokumentMag.ZwrocDokumentBrakow(dok.DokDost_id);
            Assert.Equal(new object[] { Naglowek(dok.DokDost_id)["dokbraki_id"], kontrahent, znacznik, Mag, dok.Numer, 4.25m },
                new object[] { braki.DokId, braki.KontrId, braki.KontrSkrot, braki.NrMagazynu, braki.NrDokPowiazanego, braki.Kurs });
            // Deleting the delivery also removes its shortage document. A second Usun returns
            // false, and rereading one of its items throws IndexOutOfRangeException.
            Assert.True(dok.Usun());
            Assert.Null(CLDokumentMag.ZwrocDokumentBrakow(dok.DokDost_id));
            Assert.False(dok.Usun());
            Assert.Throws<IndexOutOfRangeException>(() => dok.OdswiezPozycje(p));
        }

        /// <summary>
        /// Warehouse and shop checking marks, sorting by shelf location, and receipt in two partial
        /// PZ documents.
        /// </summary>
        [Fact]
        public void Dostawa_SprawdzenieSortowanieICzesciowePZ()
        {
            // The catalog texts for the warehouse mark, the shop mark, and the text shown where a
            // mark is absent.
            string magazyn = MessageCatalog.mx(-967958009), sklep = MessageCatalog.mx(-967957805), brak = MessageCatalog.mx(-967953588);
            CLDokumentDostawy dok = NowaDostawa(waluta);
            Assert.True(dok.Zapisz());
            // b has 5 on the invoice but 4 delivered. The locations B-1, A-1, C-1 and C-2 are
            // given out of order on purpose.
            var b = new CLPozycjaDostawy(Artykul(lokalizacja: "B-1"), 5, 4, 10m, vat, string.Empty, 0m);
            var a = new CLPozycjaDostawy(Artykul(lokalizacja: "A-1"), 3, 3, 20m, vat, string.Empty, 0m);
            var glowna = new CLPozycjaDostawy(Artykul(lokalizacja: "C-1"), 2, 2, 100m, vat, string.Empty, 0m);
            var rdzen = new CLPozycjaDostawy(Artykul('K', "C-2"), 2, 2, 30m, vat, string.Empty, 0m);
            dok.DodajPozycje(b, null, true);
            dok.DodajPozycje(a, null, true);
            dok.DodajPozycje(glowna, rdzen, true);

            // Each mark records the current user. The header column stores the user id first, as
            // the "904|" prefix shows.
            Assert.True(dok.UstawDostawaSprawdzona(magazyn, string.Empty));
            Assert.True(dok.UstawDostawaSprawdzona(sklep, string.Empty));
            Assert.Equal(new[] { magazyn, sklep, "Zaopatrzeniowiec Jan" }, new[] { dok.SprawdzonaMag, dok.SprawdzonaPm, dok.SprawdzonaUzytMag });
            Assert.StartsWith("904|", (string)Naglowek(dok.DokDost_id)["sprawdzona_mag"]);
            // Removing the warehouse mark empties its header column and shows the absent text. The
            // shop mark stays.
            Assert.True(dok.UsunZnacznikSprawdzonejDostawy(magazyn));
            Assert.Equal(new object[] { brak, string.Empty }, new[] { dok.SprawdzonaMag, Naglowek(dok.DokDost_id)["sprawdzona_mag"] });
            Assert.StartsWith("904|", (string)Naglowek(dok.DokDost_id)["sprawdzona_pm"]);

            // Sorted by location A-1, B-1, C-1, C-2, the keys become a, b, glowna, rdzen.
            dok.SortujListePoLokalizacji();
            Assert.Equal(new[] { a.Poz_id, b.Poz_id, glowna.Poz_id, rdzen.Poz_id }, dok.Lista_Pozycji.Keys);

            // Only the marked items are received, at their delivered quantity, a core with its
            // item; then the rest.
            b.ZaznaczoneDoPZ = glowna.ZaznaczoneDoPZ = true;
            // The first partial PZ returns 'o' while a is still unreceived. Stock then reads b 4
            // (delivered, not the 5 invoiced), a 0, glowna 2, and 2 for the unmarked core, which
            // follows its item. A PZ id is set.
            Assert.Equal('o', dok.UtworzCzesciowePZ(false, "PZ " + znacznik, 'N'));
            Assert.Equal(new[] { 4m, 0m, 2m, 2m }, new[] { Stan(b.Artykul), Stan(a.Artykul), Stan(glowna.Artykul), Stan(rdzen.Artykul) });
            Assert.NotEqual(0, dok.DokPz_id);
            b.ZaznaczoneDoPZ = glowna.ZaznaczoneDoPZ = false; a.ZaznaczoneDoPZ = true;
            // With only a marked, the second receipt returns 'c' and a reaches 3. All four item
            // rows then carry a PZ number.
            Assert.Equal('c', dok.UtworzCzesciowePZ(false, "PZ " + znacznik, 'N'));
            Assert.Equal(new[] { 4m, 3m, 2m }, new[] { Stan(b.Artykul), Stan(a.Artykul), Stan(glowna.Artykul) });
            Assert.Equal(4, MagazynDanych.Wybierz(ZWDostawa.Pozycje, r => (int)r["dokdost_id"] == dok.DokDost_id && (string)r["numer_pz"] != string.Empty).Rows.Count);
        }

        /// <summary>
        /// Builds a return item where only the article, quantity and price vary. The other
        /// arguments are fixed, among them today's date, warehouse Mag and the 23% rate.
        /// </summary>
        private CLPozycjaZwrotu Zwrot(CLArtykul a, decimal ilosc, decimal cena) =>
            new CLPozycjaZwrotu(a, ilosc, 10, cena, 0, 0, string.Empty, string.Empty, DateTime.Today, Mag, vat, null, 0, 0);

        [Fact]
        public void ZwrotDoDostawcy_PozycjeWydrukWZIEdycja()
        {
            CLArtykul a = Artykul(), b = Artykul(), rdzen = Artykul('K');
            // The constructor already gives the return document an id.
            var zwrot = new CLDokumentWZZwrotu(kontrahent, Mag);
            Assert.NotEqual(0, zwrot.DokWZD_id);
            // A new empty WzD may change its warehouse; not once it has items.
            Assert.True(zwrot.ZmienMagazynNaNowymWzD(Mag + 1));
            Assert.True(zwrot.ZmienMagazynNaNowymWzD(Mag));

            CLPozycjaZwrotu p1 = Zwrot(a, 2, 10m), p2 = Zwrot(b, 1, 40m), pr = Zwrot(rdzen, 1, 5m);
            // p2 is added with core pr, and the two are linked through Regeneracja_id as delivery
            // pairs are.
            Assert.True(zwrot.DodajPozycje(p1, null, true, "Z", 0));
            Assert.True(zwrot.DodajPozycje(p2, pr, true, "Z", 0));
            Assert.Equal(pr.Poz_id, p2.Regeneracja_id);
            // Once the document has items, the warehouse change is refused.
            Assert.False(zwrot.ZmienMagazynNaNowymWzD(Mag + 1));
            // Removing the core succeeds once. Removing the same item again returns false.
            Assert.True(zwrot.UsunPozycje(pr, false));
            Assert.False(zwrot.UsunPozycje(pr, false));

            p1.Ilosc = 3;
            Assert.True(zwrot.EdytujPozycje(p1, "WzD/1"));
            // Worked totals after p1 is raised to 3: 2 items (the core was removed), quantity 3 +
            // 1 = 4, net 3 × 10 + 1 × 40 = 70, VAT 23% of 70 = 16.1.
            zwrot.PrzeliczDokument();
            Assert.Equal(new object[] { 2, 4m, 70m, 16.1m }, new object[] { zwrot.Podsumowanie.LiczbaPozycji, zwrot.Podsumowanie.Ilosc, zwrot.Podsumowanie.Netto, zwrot.Podsumowanie.WartoscVat });

            // With DrukujWzD set to 'T', the save and the edit below each count a print, so the
            // header's wydrukow reads 2.
            zwrot.DrukujWzD = 'T';
            zwrot.Uwagi = "Zwrot " + znacznik;
            Assert.True(zwrot.Zapisz());
            // Saving takes stock out of warehouse Mag. The new articles, starting at 0, go to -3
            // and -1.
            Assert.Equal(new[] { -3m, -1m }, new[] { Stan(a), Stan(b) });
            Assert.True(zwrot.Edytuj());
            Assert.Equal(new object[] { zwrot.Numer, 2, zwrot.Uwagi }, new[] { Naglowek(zwrot.DokWZD_id)["numer"], Naglowek(zwrot.DokWZD_id)["wydrukow"], Naglowek(zwrot.DokWZD_id)["uwagi"] });
            // After the delete, Usun and Edytuj both return false.
            Assert.True(zwrot.Usun());
            Assert.False(zwrot.Usun());
            Assert.False(zwrot.Edytuj());
        }

        [Fact]
        public void ZamianaTowarowa_PozycjeZapisPrzyjecieEdycjaUsuniecie()
        {
            CLArtykul a = Artykul(), b = Artykul(), rdzen = Artykul('K');
            // Aktualizacja_stanow is on, so finishing the exchange moves stock.
            var zt = new CLDokumentZamianyTowarowej(kontrahent, Mag) { Aktualizacja_stanow = true, Uwagi = "ZT " + znacznik };
            var p = new CLPozycjaDostawy(a, 4, 4, 10m, vat, string.Empty, 0m);
            var glowna = new CLPozycjaDostawy(b, 1, 1, 50m, vat, string.Empty, 0m);
            var pr = new CLPozycjaDostawy(rdzen, 1, 1, 5m, vat, string.Empty, 0m);
            Assert.True(zt.DodajPozycje(p, null, true));
            Assert.True(zt.DodajPozycje(glowna, pr, true));
            // Both quantities of the main item are raised to 2. Editing it together with its core
            // returns 2.
            glowna.IloscZDokumentu = glowna.IloscWDostawie = 2;
            Assert.Equal(2, zt.EdytujPozycje(glowna, pr, string.Empty));
            Assert.True(zt.UsunPozycje(null, pr, false));
            // Worked totals after the core is removed: 2 items, quantity 4 + 2 = 6, net 4 × 10 + 2
            // × 50 = 140, VAT 23% of 140 = 32.2.
            zt.PrzeliczDokument();
            Assert.Equal(new[] { 2m, 6m, 140m, 32.2m }, new[] { zt.Podsumowanie.LiczbaPozycji, zt.Podsumowanie.Ilosc, zt.Podsumowanie.Netto, zt.Podsumowanie.WartoscVat });

            // Saved in preparation: no PZ and no stock yet; finished on edit.
            zt.W_przygotowaniu = true;
            Assert.True(zt.Zapisz());
            Assert.Equal(0, zt.DokPz_id);
            // The product is nonzero only if both the exchange and its WzD received ids.
            Assert.NotEqual(0, zt.DokZt_id * zt.DokWzd_id);
            // Edytuj creates the PZ. Stock then shows a at 4 and b at 2, and the removed core adds
            // nothing.
            Assert.True(zt.Edytuj());
            Assert.NotEqual(0, zt.DokPz_id);
            Assert.Equal(new[] { 4m, 2m }, new[] { Stan(a), Stan(b) });
            // After the delete, Usun and Edytuj both return false.
            Assert.True(zt.Usun());
            Assert.False(zt.Usun());
            Assert.False(zt.Edytuj());
        }
    }
}
