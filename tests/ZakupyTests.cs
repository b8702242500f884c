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
        internal const int Mag = 9301;
        private readonly User poprzedni = User.CurrentUser;
        private readonly CLKursy kursy = new CLKursy();
        internal readonly string znacznik = "Z" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
        internal readonly int waluta, tabela, kontrahent, vat, vat0;

        public ZakupyTests()
        {
            User.CurrentUser = new User { Uzyt_id = 904, NazwiskoImie = "Zaopatrzeniowiec Jan" };
            var zw = new ZWSlowniki();
            waluta = zw.ZapiszWalute(znacznik.Substring(0, 4), "P", true, false);
            Waluty.OdswiezWaluty();
            tabela = kursy.ZapiszEdytujTabeleKursow('K', "NBP/" + znacznik, DateTime.Now.Date, DateTime.Now.Date);
            kursy.EdytujKurs(tabela, waluta, 4.25m);
            vat = zw.ZapiszStawkeVat("A", 23m, false, 0);
            vat0 = zw.ZapiszStawkeVat("0", 0m, false, 0);
            SlownikiTests.Zeruj(typeof(StawkiVat), "_this");
            var k = new CLKontrahent { Nazwa = "Dostawca " + znacznik, Skrot = znacznik, Nipx = "1234563218", Fiks = znacznik, Kod = "00-950", Miejscowosc = "Warszawa",
                Rabaty = new Dictionary<int, CLRabat>() };
            Assert.Equal('s', k.ZapiszKontrahenta(out kontrahent));
        }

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
            string indeks = "I" + Guid.NewGuid().ToString("N").Substring(0, 10).ToUpperInvariant();
            var a = new CLArtykul { Prefiks = "ZK", Indeks = indeks, PrefiksIndeks = "ZK" + indeks, Nazwa = "Art " + indeks, Rodzaj = rodzaj, NrStawkiVat = vat,
                Aktywny = true, PodstawowaCenaZbytu = 50m, WysylkaKurier = "N", WyprzedazStan = -1 };
            Assert.Equal('s', a.ZapiszArtykul(0));
            CLDaneMagazynowe m = CLArtykul.ZwrocArtykul(a.Art_id, 0, 0, true, Mag).Magazyny[Mag];
            m.Lokalizacja = lokalizacja;
            Assert.Equal('s', m.AktualizujDaneMagazynowe(m.Mag_id));
            return CLArtykul.ZwrocArtykul(a.Art_id, 0, 0, true, Mag);
        }

        internal static decimal Stan(CLArtykul a) => CLArtykul.ZwrocArtykul(a.Art_id, 0, 0, true, Mag).Magazyny[Mag].StanCalkowity;

        private CLDokumentDostawy NowaDostawa(int nrWaluty)
        {
            var dok = new CLDokumentDostawy(kontrahent, nrWaluty, 4, 4.25m, tabela, "NBP/" + znacznik, Mag, false, 3) { Numer_FaktDost = "FV/" + znacznik };
            return dok;
        }

        private static System.Data.DataRowView Naglowek(int id) =>
            MagazynDanych.Wybierz(MagazynDanych.Tabela("dokumenty_dostawy"), r => (int)r["dokdost_id"] == id).DefaultView[0];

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
            Assert.True(dok.DodajPozycje(p, null, true));
            Assert.True(dok.DodajPozycje(glowna, rdzen, true));
            Assert.Equal(new[] { rdzen.Poz_id, 3 }, new[] { glowna.Regeneracja_id, rdzen.Lp });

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
    }
}
