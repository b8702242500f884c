/*
 * Integration tests for articles: saving, and reading back by id, by prefix plus index and by
 * barcode; stock per warehouse; prices per customer and currency; updates against a read version;
 * copies and deletion; hazard data; replacements; kits; substitutes and barcodes. Helpers save
 * each article under a random index so runs do not collide, then reload it through ZwrocArtykul
 * for one warehouse. Stock is changed by loading that warehouse's record and writing it back. Save
 * and update calls return a status char that each test checks case by case.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using SelroTro.ObiektyDanych;
using SelroTro.Ogolne;
using SelroTro.Zwrotnica;
using Xunit;

namespace SelroTro.Tests
{
    public class ArtykulyTests
    {
        /// <summary>
        /// Two warehouse ids. The stock test gives each a different amount so the two records can
        /// be told apart when read back.
        /// </summary>
        private const int Mag1 = 9101, Mag2 = 9102;

        /// <summary>
        /// The prefix plus the first 10 hex characters of a new GUID, upper-cased, for example
        /// "I3F2A9C01B7". This keeps indexes and codes from one run unlikely to clash with earlier
        /// rows.
        /// </summary>
        private static string Unikalny(string p) => p + Guid.NewGuid().ToString("N").Substring(0, 10).ToUpperInvariant();

        /// <summary>
        /// Keeps the current user if one is set. Otherwise it installs user 7 as CurrentUser, and
        /// that user then stays for later tests.
        /// </summary>
        private static User Uzytkownik() => User.CurrentUser ?? (User.CurrentUser = new User { Uzyt_id = 7 });

        /// <summary>
        /// A new article saved as the article form saves it (the host has a logged-in user).
        /// </summary>
        private static CLArtykul Zapisany(decimal cena, string prefiks = "TA", int kontrId = 0, decimal cenaSpecjalna = 0)
        {
            Uzytkownik();
            string indeks = Unikalny("I");
            // PrefiksIndeks is filled as prefix plus index, because ZwrocArtykul with a string
            // argument finds the article by that combined value.
            var a = new CLArtykul { Prefiks = prefiks, Indeks = indeks, PrefiksIndeks = prefiks + indeks, Nazwa = "Art " + indeks, Rodzaj = 'T',
                Aktywny = true, PodstawowaCenaZbytu = cena, WysylkaKurier = "N", CenaSpecjalna = cenaSpecjalna, WyprzedazStan = -1 };
            // 's' means a new save, and it fills Art_id, which every later reload uses.
            Assert.Equal('s', a.ZapiszArtykul(kontrId));
            return a;
        }

        /// <summary>
        /// Reloads by id for one warehouse. The two zeros mean no customer and no currency. true
        /// asks for prices; with false the retail price reads back 0.
        /// </summary>
        private static CLArtykul Wczytany(CLArtykul a, int mag = Mag1) => CLArtykul.ZwrocArtykul(a.Art_id, 0, 0, true, mag);

        /// <summary>
        /// Sets the stock and purchase price of the article in the warehouse as the stock form does.
        /// </summary>
        private static void UstawStan(CLArtykul a, int mag, decimal stan, decimal cenaZakupu = 0, decimal rezerwacja = 0)
        {
            // A fresh read for that warehouse gives its current stock record together with its
            // Mag_id, which the update is keyed on.
            CLDaneMagazynowe m = Wczytany(a, mag).Magazyny[mag];
            m.StanCalkowity = stan;
            m.StanRezerwacji = rezerwacja;
            // All three purchase-price kinds get the same value. The tests read back
            // CenaZakupuFIFO.
            m.CenaZakupuFIFO = m.CenaZakupuSrednia = m.CenaZakupuOstatnia = cenaZakupu;
            Assert.Equal('s', m.AktualizujDaneMagazynowe(m.Mag_id));
        }

        [Fact]
        public void Artykul_ZapisStanyNaMagazynach_OdczytPoPrefiksieIdIKodzie()
        {
            // The host runs in Polish: decimal commas in what the article form sends.
            var kultura = Thread.CurrentThread.CurrentCulture;
            // The culture belongs to the thread, and xUnit may run other tests on that thread, so
            // it is put back in finally.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pl-PL");
            try
            {
                ZapisIOdczyt();
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = kultura;
            }
        }

        private static void ZapisIOdczyt()
        {
            // Retail price 12.5. Warehouse 1 holds 10 at 8 each; warehouse 2 holds 4 with no
            // purchase price. Each value is checked after reading back.
            CLArtykul a = Zapisany(12.5m);
            UstawStan(a, Mag1, 10m, 8m);
            UstawStan(a, Mag2, 4m);
            string kod = Unikalny("K");
            a.DodajKodKreskowy(kod);

            CLArtykul wgIndeksu = CLArtykul.ZwrocArtykul(a.PrefiksIndeks, 0, 0, true, Mag1);
            Assert.Equal(new object[] { a.Art_id, a.Nazwa, 'T', 12.5m, 10m, 8m }, new object[] { wgIndeksu.Art_id, wgIndeksu.Nazwa, wgIndeksu.Rodzaj,
                wgIndeksu.CenaDetaliczna, wgIndeksu.Magazyny[Mag1].StanCalkowity, wgIndeksu.Magazyny[Mag1].CenaZakupuFIFO });
            // The barcode overload takes no currency argument. It returns warehouse 2's record,
            // whose StanyMagazynow holds the stock of both warehouses: 10 and 4.
            CLArtykul wgKodu = CLArtykul.ZwrocArtykul(kod, 0, true, Mag2);
            Assert.Equal(4m, wgKodu.Magazyny[Mag2].StanCalkowity);
            Assert.Equal(new Dictionary<int, decimal> { [Mag1] = 10m, [Mag2] = 4m }, wgKodu.Magazyny[Mag2].StanyMagazynow);
            Assert.Equal(a.PrefiksIndeks, new CLArtykul(a.Art_id).PrefiksIndeks);

            // An unknown index or barcode gives null, not an empty article.
            Assert.Null(CLArtykul.ZwrocArtykul(Unikalny("BRAK"), 0, 0, true, Mag1));
            Assert.Null(CLArtykul.ZwrocArtykul(Unikalny("BRAK"), 0, true, Mag1));
            Assert.Equal(0m, CLArtykul.ZwrocArtykul(a.Art_id, 0, 0, false, Mag1).CenaDetaliczna);
        }

        [Fact]
        public void Artykul_CenaDlaKontrahentaIWaluty()
        {
            // A random customer id from 880000 to 889999. No customer record is made; the special
            // price 80 is saved against this id through ZapiszArtykul.
            int kontrId = 880000 + new Random().Next(10000);
            CLArtykul a = Zapisany(100m, kontrId: kontrId, cenaSpecjalna: 80m);
            int waluta = new ZWSlowniki().ZapiszWalute(Unikalny("W"), "X", true, false);
            var kursy = new CLKursy();
            // An export-kind table valid today, with rate 4 for the new currency. Prices asked for
            // in that currency are divided by it.
            int tabela = kursy.ZapiszEdytujTabeleKursow(ZWCeny.RodzajExportowy, Unikalny("T"), DateTime.Today, DateTime.Today);
            Assert.True(kursy.EdytujKurs(tabela, waluta, 4m));

            CLArtykul w = CLArtykul.ZwrocArtykul(a.PrefiksIndeks, kontrId, waluta, true, Mag1);
            // 100 in the default currency at 4 per unit: 25; the customer's special price 80: 20.
            Assert.Equal(new[] { 25m, 4m, 20m, 80m, 20m }, new[] { w.CenaDetaliczna, w.KursExportowy, w.DetalRabat, w.CenaSpecjalna, w.Rabat });
            // Without a customer, or for the next customer id, DetalRabat is the plain 100 because
            // no special price applies.
            Assert.Equal(new[] { 100m, 100m }, new[] { Wczytany(a).DetalRabat, CLArtykul.ZwrocArtykul(a.Art_id, kontrId + 1, 0, true, Mag1).DetalRabat });
        }

        [Fact]
        public void Artykul_AktualizacjaTylkoZmian_NieaktualnaWersjaOdrzucona()
        {
            CLArtykul wczytany = Wczytany(Zapisany(10m));
            // The copy is a separate object, so editing it leaves wczytany unchanged as the
            // baseline for SprawdzZmiany and AktualizujArtykul.
            CLArtykul zmieniony = wczytany.ZwrocKopie();
            zmieniony.Nazwa = "Nowa 'nazwa'";
            zmieniony.PodstawowaCenaZbytu = 15.5m;
            Assert.True(zmieniony.SprawdzZmiany(wczytany));
            Assert.False(zmieniony.SprawdzZmiany(zmieniony));

            // Compared with itself, the copy has nothing to save and returns 'o'. Against the read
            // version, its changes are saved ('a') and RecordUpdate rises by one.
            Assert.Equal('o', zmieniony.AktualizujArtykul(zmieniony));
            Assert.Equal('a', zmieniony.AktualizujArtykul(wczytany));
            CLArtykul po = Wczytany(zmieniony);
            Assert.Equal(new object[] { "Nowa 'nazwa'", 15.5m, wczytany.RecordUpdate + 1 }, new object[] { po.Nazwa, po.CenaDetaliczna, po.RecordUpdate });
            // The record changed since "wczytany" was read.
            zmieniony.Opis = "x";
            Assert.Equal('i', zmieniony.AktualizujArtykul(wczytany));
            // A change of the retail-update flag alone is saved.
            CLArtykul biezacy = Wczytany(zmieniony), bezDetalu = biezacy.ZwrocKopie();
            bezDetalu.AktualizujDetal = !biezacy.AktualizujDetal;
            Assert.Equal('a', bezDetalu.AktualizujArtykul(biezacy));
            Assert.Equal(bezDetalu.AktualizujDetal, Wczytany(zmieniony).AktualizujDetal);
        }

        [Fact]
        public void Artykul_KopiaZapisanaPodNowymIndeksem_UsuniecieOdrzuconeGdyJestRuch()
        {
            CLArtykul a = Wczytany(Zapisany(10m));
            // Kopiuj gives an unsaved article. Left under the original's index, its save is
            // refused with 'b'.
            CLArtykul kopia = a.Kopiuj();
            kopia.PrefiksIndeks = a.PrefiksIndeks;
            Assert.Equal('b', kopia.ZapiszArtykul());
            kopia.Indeks = Unikalny("I");
            kopia.PrefiksIndeks = kopia.Prefiks + kopia.Indeks;
            // Under a new index it saves as a separate article. The name is copied, but its retail
            // price reads back as 0.
            Assert.Equal('s', kopia.ZapiszArtykul());
            Assert.NotEqual(a.Art_id, kopia.Art_id);
            Assert.Equal(new object[] { a.Nazwa, 0m }, new object[] { Wczytany(kopia).Nazwa, Wczytany(kopia).CenaDetaliczna });

            // A stock entry counts as movement, so the original cannot be deleted. The copy has no
            // movement and is removed, after which a reload gives null.
            UstawStan(a, Mag1, 1m);
            Assert.True(a.SprawdzRuchNaArtykule());
            Assert.False(a.Usun());
            Assert.False(kopia.SprawdzRuchNaArtykule());
            Assert.True(kopia.Usun());
            Assert.Null(Wczytany(kopia));
        }

        [Fact]
        public void ArtykulNiebezpieczny_DaneZapisaneIWczytaneZArtykulem()
        {
            CLArtykul a = Zapisany(1m);
            // true stores the weight and waste codes for ArtId and sets the flag. The false call
            // below clears the flag for the same article.
            new CLArtykulNiebezpieczny { ArtId = a.Art_id, Waga = 3, RodzajOdpadu = 4, MaterialOdpadu = 5 }.ZapiszDaneArtykuluNiebezpiecznego(true);
            CLArtykul w = Wczytany(a);
            Assert.True(w.ArtykulNiebezpieczny);
            Assert.Equal(new[] { 3, 4, 5 }, new[] { w.ArtykulNiebezpiecznyDane.Waga, w.ArtykulNiebezpiecznyDane.RodzajOdpadu, w.ArtykulNiebezpiecznyDane.MaterialOdpadu });

            w.ArtykulNiebezpiecznyDane.ZapiszDaneArtykuluNiebezpiecznego(false);
            Assert.False(Wczytany(a).ArtykulNiebezpieczny);
        }

        [Fact]
        public void Artykul_ZastepowaneUtraconaSprzedazIRegenerowany()
        {
            CLArtykul nowy = Zapisany(1m), rdzen = Zapisany(2m);
            CLArtykul stary = Wczytany(Zapisany(1m)), zmieniony = stary.ZwrocKopie();
            // An update that sets IdZastepnika on the old article makes the new article list it
            // among the articles it replaces.
            zmieniony.IdZastepnika = nowy.Art_id;
            Assert.Equal('a', zmieniony.AktualizujArtykul(stary));
            Assert.Equal(new[] { stary.Art_id }, nowy.ZwrocArtykulyZastepowane());

            var zw = new ZWArtykul();
            zw.ZapiszUtraconaSprzedaz(nowy.Art_id, DateTime.Today, 2m);
            zw.ZapiszUtraconaSprzedaz(nowy.Art_id, DateTime.Today.AddDays(-10), 5m);
            // Only the entry dated today falls in the range yesterday to today. The one ten days
            // back is outside it, so the sum is 2.
            Assert.Equal(2m, nowy.UtraconaSprzedaz(DateTime.Today.AddDays(-1), DateTime.Today));

            // Each mapping is the string "newId#coreId". Saving it gives the new article a
            // Regeneracja_id, through which ZwrocArtykulRegenerowany returns the core.
            Assert.True(zw.ZapiszMapowanieRegeneracji(new[] { nowy.Art_id + "#" + rdzen.Art_id }));
            int regId = Wczytany(nowy).Regeneracja_id;
            Assert.Equal(rdzen.Art_id, CLArtykul.ZwrocArtykulRegenerowany(regId, 0, 0, Mag1).Art_id);
        }

        [Fact]
        public void Zestaw_SkladoweCenaIIloscZestawowZapisane()
        {
            CLArtykul s1 = Wczytany(Zapisany(10m)), s2 = Wczytany(Zapisany(3m)), usluga = Zapisany(1m);
            UstawStan(s1, Mag1, 7m, 4m);
            // 4 of the 6 are reserved, so only 2 are free, and those 2 limit the kit count.
            UstawStan(s2, Mag1, 6m, 1m, rezerwacja: 4m);
            CLArtykul zestaw = Wczytany(Zapisany(0m));
            // Both flags make the kit take its retail price and purchase price from its
            // components.
            zestaw.AktualizcjaCenyZbytuZest = zestaw.AktualizcjaCenZakupuZest = true;
            zestaw.ListaSkladowychZestawu = new List<CLSkladowaZestawu> { new CLSkladowaZestawu(s1, 2m), new CLSkladowaZestawu(s2, 1m) };
            Assert.True(zestaw.ZapiszZestaw());
            new CLArtykulNiebezpieczny { ArtId = zestaw.Art_id, Waga = 1, RodzajOdpadu = 2, MaterialOdpadu = 3 }.ZapiszDaneArtykuluNiebezpiecznego(true);

            CLArtykul k = Wczytany(zestaw);
            // Fills ListaSkladowychZestawu from the store, in the order the components were saved.
            k.ZwrocListeSkladowychZestawu();
            Assert.Equal(new[] { s1.Art_id, s2.Art_id }, k.ListaSkladowychZestawu.Select(s => s.Artykul.Art_id));
            // 7 of s1 (2 a kit) and 2 free of s2 (1 a kit): 2 kits; price 2 x 10 + 3; cost 2 x 4 + 1.
            Assert.Equal(new[] { 2m, 23m, 9m }, new[] { k.Magazyny[Mag1].StanCalkowity, k.CenaDetaliczna, k.Magazyny[Mag1].CenaZakupuFIFO });
            // Writes the computed stock and prices to the store, so a fresh reload gives the same
            // 2, 23 and 9.
            k.ZapiszCenyStanyZestawu();
            CLArtykul zapisany = Wczytany(zestaw);
            Assert.Equal(new[] { 2m, 23m, 9m }, new[] { zapisany.Magazyny[Mag1].StanCalkowity, zapisany.CenaDetaliczna, zapisany.Magazyny[Mag1].CenaZakupuFIFO });
            // Saving the kit's prices keeps its hazard flag.
            Assert.True(zapisany.ArtykulNiebezpieczny);

            // A service component ('U') does not limit the count.
            k.ListaSkladowychZestawu.Add(new CLSkladowaZestawu(new CLArtykul { Art_id = usluga.Art_id, Rodzaj = 'U' }, 1m));
            Assert.Equal(2m, k.ZwrocIloscZestawow(Mag1));
            k.ListaSkladowychZestawu.Clear();
            // With no components the count is 0, not unlimited.
            Assert.Equal(0m, k.ZwrocIloscZestawow(Mag1));
        }

        [Fact]
        public void Zamienniki_DodanieListaZmianaTypuUsuniecie()
        {
            CLArtykul a = Zapisany(1m), b = Zapisany(2m);
            UstawStan(b, Mag1, 3m);
            Assert.True(a.ZapiszZamiennik(b.Art_id, (int)CLZamiennik.TypZamiennika.Dwukierunkowy));
            // A second link between the same pair is refused even with another type.
            Assert.False(a.ZapiszZamiennik(b.Art_id, (int)CLZamiennik.TypZamiennika.Jednokierunkowy));

            // The bool chooses the side of the link. From a, true lists b with b's stock. From b,
            // false lists a and true lists nothing.
            CLZamiennik z = a.ZwrocListeZamiennikow(Mag1, true).Single();
            Assert.Equal(new object[] { b.Art_id, CLZamiennik.TypZamiennika.Dwukierunkowy, 3m }, new object[] { z.Artykul.Art_id, z.ZamiennikTyp, z.Artykul.Magazyny[Mag1].StanCalkowity });
            Assert.Equal(a.Art_id, b.ZwrocListeZamiennikow(Mag1, false).Single().Artykul.Art_id);
            Assert.Empty(b.ZwrocListeZamiennikow(Mag1, true));

            // Once the link is made one-way, b no longer sees a. Removal is then asked for with
            // the current, one-way type.
            Assert.True(z.EdytujZamiennik(a.Art_id, CLZamiennik.TypZamiennika.Jednokierunkowy));
            Assert.Empty(b.ZwrocListeZamiennikow(Mag1, false));
            Assert.True(a.UsunZamiennik(b.Art_id, (int)CLZamiennik.TypZamiennika.Jednokierunkowy));
            Assert.Empty(a.ZwrocListeZamiennikow(Mag1, false));
        }

        [Fact]
        public void KodyKreskowe_WygenerowanyDodanyZaimportowany()
        {
            // A fresh 8-character prefix is saved first, so its Pref_id can be read back to check
            // the generated code.
            string prefiks = Unikalny("P").Substring(0, 8);
            Assert.Equal('s', new CLPrefiks(0, prefiks, 1m, 0m, 0, 0, true, false, "N", "").ZapiszPrefiks(Uzytkownik()));
            CLArtykul a = Zapisany(1m, prefiks), b = Zapisany(1m, prefiks);
            // true generates the article's own code: 13 digits, "10", then the prefix id padded to
            // 4 digits. For example, Pref_id 37 gives a code starting "100037". It becomes the
            // main code and KodKreskowyMP.
            a.ZapiszEdytujKodKreskowy(true);
            a.DodajKodKreskowy(Unikalny("9"));
            a.WczytajListeKodowKreskowych();

            CLKodKreskowy wlasny = a.KodyKreskowe[0];
            string prefId = Prefiksy.ZwrocPrefiksy()[prefiks].Pref_id.ToString().PadLeft(4, '0');
            Assert.Equal(new object[] { 13, "10" + prefId, "T", true, wlasny.Kod }, new object[] { wlasny.Kod.Length, wlasny.Kod.Substring(0, 6), wlasny.Typ, wlasny.Glowny, a.KodKreskowyMP });
            Assert.True(CLKodKreskowy.PrzeliczSumeKontrolna("02" + wlasny.Kod));
            Assert.Equal(new[] { "N", "D" }, new[] { a.KodyKreskowe[1].Typ, a.KodyKreskowe[1].Glowny_Char });
            Assert.Equal(a.Art_id, CLArtykul.ZwrocArtykul(wlasny.Kod, 0, true, Mag1).Art_id);

            // A random 13-digit code: "20", nine random digits, then "12".
            string ean = "20" + new Random().Next(100000000, 999999999) + "12";
            // Each import line is prefix|index|code. b had no codes, so the imported one is its
            // only code, of type N and main. a still has two codes afterwards.
            var paczka = new List<string> { prefiks + "|" + a.Indeks + "|" + Unikalny("X"), prefiks + "|" + b.Indeks + "|" + ean };
            Assert.Empty(CLArtykul.AktualizujKodyKreskoweImport(paczka, 2));
            b.WczytajListeKodowKreskowych();
            Assert.Equal(new[] { ean + "|N|True" }, b.KodyKreskowe.Select(k => k.Kod + "|" + k.Typ + "|" + k.Glowny));
            a.WczytajListeKodowKreskowych();
            Assert.Equal(2, a.KodyKreskowe.Count);
        }

        [Theory]
        [InlineData("5901234123457", true)]
        [InlineData("036000291452", true)]
        [InlineData("021000000000013", true)]
        [InlineData("031000000000013", false)]
        [InlineData("59012341234A7", false)]
        public void KodKreskowy_SumaKontrolna(string kod, bool poprawny)
        {
            // A valid 13-digit and a valid 12-digit code pass. A 15-digit code passes with "02" in
            // front and fails with "03". A letter in place of a digit fails.
            Assert.Equal(poprawny, CLKodKreskowy.PrzeliczSumeKontrolna(kod));
        }
    }
}
