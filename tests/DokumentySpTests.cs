using System;
using System.Collections.Generic;
using SelroTro.ObiektyDanych;
using SelroTro.Ogolne;
using SelroTro.Zwrotnica;
using Xunit;

namespace SelroTro.Tests
{
    /// <summary>
    /// Draft sales documents in a foreign currency at today's NBP rate, for a customer saved
    /// through CLKontrahent; the current user and the selling user are set and restored.
    /// </summary>
    [Collection("StanGlobalny")]
    public class DokumentySpTests : IDisposable
    {
        private readonly User poprzedni = User.CurrentUser;
        private readonly int poprzedniSprzedawca = CLOgolne.UzytkownikSprzedazyId;
        private readonly CLKursy kursy = new CLKursy();
        private readonly string znacznik = "D" + Guid.NewGuid().ToString("N").Substring(0, 8);
        private readonly int waluta, tabela, kontrahent;

        public DokumentySpTests()
        {
            User.CurrentUser = new User { Uzyt_id = 903, NazwiskoImie = "Sprzedawca Jan" };
            CLOgolne.UzytkownikSprzedazyId = 903;
            waluta = new ZWSlowniki().ZapiszWalute(znacznik.Substring(0, 4), "P", true, false);
            Waluty.OdswiezWaluty();
            tabela = kursy.ZapiszEdytujTabeleKursow('K', "NBP/" + znacznik, DateTime.Now.Date, DateTime.Now.Date);
            kursy.EdytujKurs(tabela, waluta, 4.2567m);
            var k = new CLKontrahent { Nazwa = "Firma " + znacznik, Skrot = znacznik, Nipx = "1234563218", Fiks = znacznik, Kod = "00-950", Miejscowosc = "Warszawa",
                Rabaty = new Dictionary<int, CLRabat>() };
            Assert.Equal('s', k.ZapiszKontrahenta(out kontrahent));
        }

        public void Dispose()
        {
            kursy.UsunTabKursow(tabela);
            User.CurrentUser = poprzedni;
            CLOgolne.UzytkownikSprzedazyId = poprzedniSprzedawca;
        }

        private CLDokumentSp Utworz(int kontrId) =>
            CLDokumentSp.UtworzDokumentSpPrzygotowanie(CLJezykCorel.TytulDokumentu_FV, kontrId, waluta, 2m, 4, new DateTime(2030, 1, 31), "N",
                "Uwagi " + znacznik, "T", -1, 3, new List<int> { 7 }, new DateTime(2029, 12, 1));

        [Fact]
        public void PrzygotowanieFakturyWWalucie_ZapisIOdczyt()
        {
            CLDokumentSp dok = CLDokumentSp.ZwrocDokumentSp(Utworz(kontrahent).DokId);

            Assert.Equal(new object[] { "F", kontrahent, znacznik, waluta, 4.2567m, tabela, "NBP/" + znacznik, 2m, 3, 903 },
                new object[] { dok.Rodzaj, dok.KontrId, dok.KontrSkrot, dok.NrWaluty, dok.Kurs, dok.IdTabeliKursu, dok.TabelaKursu, dok.Skonto, dok.FiliaId, dok.UzytId });
            Assert.Equal(new object[] { 4, new DateTime(2030, 1, 31), -1, "N", "Uwagi " + znacznik, "T", new DateTime(2029, 12, 1), 0m },
                new object[] { dok.NrSposobuPlatnosci, dok.TerminPlatnosci, dok.NrFaktora, dok.Elektroniczny, dok.Uwagi, dok.DrukowanieUwag, dok.DataTransakcji, dok.Netto });
            Assert.NotEqual(dok.Numer, Utworz(kontrahent).Numer);
            // A customer the server does not know gives no document.
            Assert.Null(Utworz(int.MaxValue));
        }

        [Fact]
        public void WartoscDlaNieaktywnejWaluty_PoKursieDokumentu()
        {
            int dokId = Utworz(kontrahent).DokId;
            // The currency's rate table is gone; the document keeps its own rate.
            kursy.UsunTabKursow(tabela);

            Assert.Equal(52.53m, KursNBP.PrzeliczWartoscDlaNieaktywnejWaluty(12.34m, dokId));
        }
    }
}
