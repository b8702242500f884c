using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SelroTro.ObiektyDanych;
using SelroTro.Ogolne;
using SelroTro.Zwrotnica;
using Xunit;

namespace SelroTro.Tests
{
    /// <summary>
    /// Sales documents in a foreign currency at today's NBP rate, for a customer saved through
    /// CLKontrahent, in a branch with its own cash register; a VAT rate, a unit and a cash
    /// payment method are stored. The current user (an admin), the selling user, the branch and
    /// the payment-method cache are set and restored. Items go in through ZWPozycje.DodajPozycjeSp.
    /// </summary>
    [Collection("StanGlobalny")]
    public class DokumentySpTests : IDisposable
    {
        private readonly User poprzedni = User.CurrentUser;
        private readonly int poprzedniSprzedawca = CLOgolne.UzytkownikSprzedazyId, poprzedniaFilia = CLOgolne.AktualnieWybranaFilia,
            gotowkaId = SposobPlatnosci.GotowkaID, polcardId = SposobPlatnosci.PolcardID;
        private readonly CLKursy kursy = new CLKursy();
        private readonly string znacznik = "D" + Guid.NewGuid().ToString("N").Substring(0, 8);
        private readonly int waluta, tabela, kontrahent, vat, jm, gotowka, filia, kasa;

        public DokumentySpTests()
        {
            User.CurrentUser = new User { Uzyt_id = 903, NazwiskoImie = "Sprzedawca Jan", Admin = true };
            CLOgolne.UzytkownikSprzedazyId = 903;
            var zw = new ZWSlowniki();
            waluta = zw.ZapiszWalute(znacznik.Substring(0, 4), "P", true, false);
            vat = zw.ZapiszStawkeVat("A" + znacznik, 23m, false, 0);
            jm = zw.ZapiszJednostkeMiary("szt" + znacznik, false, 0, true);
            Waluty.OdswiezWaluty();
            JednostkiMiary.OdswiezJednMiar();
            tabela = kursy.ZapiszEdytujTabeleKursow('K', "NBP/" + znacznik, DateTime.Now.Date, DateTime.Now.Date);
            kursy.EdytujKurs(tabela, waluta, 4.2567m);
            var k = new CLKontrahent { Nazwa = "Firma " + znacznik, Skrot = znacznik, Nipx = "1234563218", Fiks = znacznik, Kod = "00-950", Miejscowosc = "Warszawa",
                Rabaty = new Dictionary<int, CLRabat>() };
            Assert.Equal('s', k.ZapiszKontrahenta(out kontrahent));
            // Cash that updates the register.
            new ZWKontrahent().ZaladujSlownikSposobPlatnosci();
            gotowka = 100000 + MagazynDanych.NastepnyId("SPOSOBY_PLATNOSCI");
            lock (MagazynDanych.Blokada)
                MagazynDanych.Tabela("SPOSOBY_PLATNOSCI").Rows.Add(gotowka, "Got" + znacznik, "T", 0, "T", "N", "N", "T", "T", "N", "N", "N", "T", "T");
            SposobPlatnosci.Odswiez();
            kasa = 700000 + MagazynDanych.NastepnyId("kasy_testowe");
            Assert.Equal('s', new CLFilia(0, "Filia", znacznik, "Prosta 1", "00-001", "Warszawa", "N", "", kasa, "", "f@x.pl", 0, "", "", "", "", "", "N", "", "Punkt", 'N').ZapiszFilie());
            filia = CLListaFilii.ZwrocSlownikIdFilia(true).Values.Single(f => f.Skrot == znacznik).FiliaId;
            CLOgolne.AktualnieWybranaFilia = filia;
        }

        public void Dispose()
        {
            kursy.UsunTabKursow(tabela);
            User.CurrentUser = poprzedni;
            CLOgolne.UzytkownikSprzedazyId = poprzedniSprzedawca;
            CLOgolne.AktualnieWybranaFilia = poprzedniaFilia;
            SposobPlatnosci.GotowkaID = gotowkaId;
            SposobPlatnosci.PolcardID = polcardId;
        }

        private CLDokumentSp Utworz(int kontrId, int sposob = 4, string rodzaj = CLJezykCorel.TytulDokumentu_FV) =>
            CLDokumentSp.UtworzDokumentSpPrzygotowanie(rodzaj, kontrId, waluta, 2m, sposob, new DateTime(2030, 1, 31), "N",
                "Uwagi " + znacznik, "T", -1, filia, new List<int> { 7 }, new DateTime(2029, 12, 1));

        private int Pozycja(int dokId, decimal ilosc, decimal cena, decimal zakup = 0m) =>
            ZWPozycje.DodajPozycjeSp(dokId, 1, "PR", "IX" + znacznik, "Artykul", ilosc, cena, vat, jm, zakup);

        /// <summary>
        /// An issued cash invoice with one item: 2 x 10.00 net, VAT 23% at the document's rate.
        /// </summary>
        private CLDokumentSp Wystawiona(string rodzaj = CLJezykCorel.TytulDokumentu_FV)
        {
            CLDokumentSp dok = Utworz(kontrahent, gotowka, rodzaj);
            Pozycja(dok.DokId, 2m, 10m);
            Assert.True(dok.WystawDokumentSp(false, "", false, new DateTime(2029, 12, 2), filia));
            return dok;
        }

        private List<CLDokumentKasowy> DokumentyKasowe() =>
            CLDokumentKasowy.ZwrocDokumentyKasowe(CLRaportKasowy.ZwrocOtwarty1(kasa).Rap_id, 0, 0).Rows.Cast<DataRow>().Select(r => new CLDokumentKasowy(r)).ToList();

        /// <summary>
        /// Runs code that shows messages over an FmMain, closing each with OK; gives how many.
        /// </summary>
        private static int ZKomunikatami(Action akcja)
        {
            int ile = 0;
            Okna.NaWatkuSTA(() =>
            {
                using (var fmMain = new Form { Name = "FmMain", Text = "FmMain" })
                {
                    fmMain.Show();
                    var timer = new Timer { Interval = 200 };
                    timer.Tick += (s, e) =>
                    {
                        Form okno = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Name != "FmMain");
                        if (okno == null)
                            return;
                        ile++;
                        okno.DialogResult = okno.AcceptButton != null ? DialogResult.OK : DialogResult.No;
                    };
                    timer.Start();
                    try { akcja(); }
                    finally { timer.Dispose(); }
                }
            });
            return ile;
        }

        [Fact]
        public void PrzygotowanieFakturyWWalucie_ZapisIOdczyt()
        {
            CLDokumentSp dok = CLDokumentSp.ZwrocDokumentSp(Utworz(kontrahent).DokId);

            Assert.Equal(new object[] { "F", kontrahent, znacznik, waluta, 4.2567m, tabela, "NBP/" + znacznik, 2m, filia, 903 },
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

        [Fact]
        public void WystawienieZaGotowke_NumerKPISplata()
        {
            CLDokumentSp przygotowanie = Utworz(kontrahent, gotowka);
            Pozycja(przygotowanie.DokId, 2m, 10m);
            CLDokumentSp dok = Wystawiona();
            Assert.NotEqual(przygotowanie.Numer, dok.Numer);
            Assert.Equal(new object[] { 20m, 19.58m }, new object[] { dok.Netto, dok.Vat });

            // The whole gross amount in one KP of the branch's register, and paid on the receivable.
            CLDokumentKasowy kp = DokumentyKasowe().Single(d => d.Kontr_id == kontrahent);
            Assert.Equal(new object[] { 'P', 'W', 104.714m, 1 }, new object[] { kp.Rodzaj, kp.Status, kp.Wartosc, kp.Dok_id > 0 ? 1 : 0 });
            new ZWWierzytelnosc().ZaladujNumerPrzewozowy(dok.DokId, out int wierzId);
            Assert.Equal(104.714m, CLSplata.ZwrocListeSplat(wierzId).Single().Wartosc);
        }

        [Fact]
        public void WystawienieOdmowy_NieaktywnyKontrahentICenaPonizejZakupu()
        {
            CLDokumentSp dok = Utworz(kontrahent, gotowka);
            Pozycja(dok.DokId, 1m, 5m, 8m);
            lock (MagazynDanych.Blokada)
                ZWKontrahent.Kontrahent(kontrahent)["AKTYWNY"] = "NIE";
            bool wynik = true;
            Assert.Equal(1, ZKomunikatami(() => wynik = dok.WystawDokumentSp(false, "", false, DateTime.Today, filia)));
            Assert.False(wynik);
            Assert.Equal(dok.Numer, CLDokumentSp.ZwrocDokumentSp(dok.DokId).Numer);

            // Active again, the price below the purchase price is only a warning: answered No.
            lock (MagazynDanych.Blokada)
                ZWKontrahent.Kontrahent(kontrahent)["AKTYWNY"] = "TAK";
            Assert.Equal(1, ZKomunikatami(() => wynik = dok.WystawDokumentSp(false, "", false, DateTime.Today, filia)));
            Assert.False(wynik);
            Assert.True(new ZWSprzedaz().SkasujDokumentSpPrzygotowanie(dok.DokId, true, false, 903));
        }

        [Fact]
        public void Blokada_ZmianaKontrahenta_Wydruk()
        {
            CLDokumentSp dok = Utworz(kontrahent);
            Assert.True(dok.ZablokujDokument(false, false));
            User.CurrentUser = new User { Uzyt_id = 904, Admin = true };
            Assert.False(dok.ZablokujDokument(false, false));
            User.CurrentUser = new User { Uzyt_id = 903, Admin = true };
            dok.OdblokujDokument();

            var k2 = new CLKontrahent { Nazwa = "Inna " + znacznik, Skrot = "I" + znacznik, Nipx = "1234563218", Fiks = "I" + znacznik, Kod = "00-950",
                Miejscowosc = "Warszawa", Rabaty = new Dictionary<int, CLRabat>() };
            Assert.Equal('s', k2.ZapiszKontrahenta(out int drugi));
            Assert.True(dok.ZmienKontrahentaDokumentu(drugi, "", "", false, true));
            Assert.Equal(new object[] { drugi, "I" + znacznik }, new object[] { dok.KontrId, CLDokumentSp.ZwrocDokumentSp(dok.DokId).KontrSkrot });

            Assert.True(dok.WydrukujDokument(false, false));
            Assert.True(dok.WydrukujDokument(false, false));
            Assert.Equal("2", dok.StanWydrukowania);
            // A WZ prints in the customer's WZ print kind (not "ask", so no question).
            CLKontrahent.ZaladujKontrahenta(drugi).ZapiszRodzajWydrukuWZ("R");
            CLDokumentMag wz = CLDokumentMag.ZwrocDokumentMag(ZWDokument.DodajDokumentMag(MessageCatalog.mx(-967952965), drugi, filia, dok.DokId, 1, 0));
            wz.DrukujOryginal("");
            Assert.Equal("R", MagazynDanych.Tabela("wydruki_dokumentow").Select("dok_id = " + wz.DokId).Single()["rodzaj_wydruku"]);
        }

        [Fact]
        public void PoWystawieniu_AnulowanieUwagiDefiskalizacjaFakturaDoParagonu()
        {
            CLDokumentSp dok = Wystawiona();
            dok.ZapiszUwagi("Nowe " + znacznik);
            dok.DefiskalizujDokument();
            int[] storno = dok.AnulujDokument("Storno", false);
            CLDokumentSp s = CLDokumentSp.ZwrocDokumentSp(storno.Single());
            Assert.Equal(new object[] { "Nowe " + znacznik, "N", -20m, dok.DokId }, new object[] { CLDokumentSp.ZwrocDokumentSp(dok.DokId).Uwagi, dok.Zafiskalizowany, s.Netto, s.IdPowiazanego });
            // A cancelled document is not cancelled twice.
            Assert.Null(new ZWSprzedaz().AnulujDokumentSp(dok.DokId, dok.Numer, kontrahent, "", 0, filia, 903, false, false));

            CLDokumentSp paragon = Wystawiona(CLJezykCorel.TytulDokumentu_PAR);
            string numer = paragon.UtworzFaktureDlaParagonu();
            CLDokumentSp faktura = CLDokumentSp.ZwrocDokumentSp((int)ZWSprzedaz.DokumentySp.Select("dok_nr = '" + numer + "' AND dok_rodz = 'F'").Single()["doksp_id"]);
            Assert.Equal(new object[] { 20m, true, paragon.DokId }, new object[] { faktura.Netto, faktura.FakturaParagonowa, faktura.IdPowiazanego });
            Assert.Equal(string.Empty, new ZWDokument().UtworzFaktureDlaParagonu(paragon.DokId, 903, "pc"));
            // An issued document is no draft to delete.
            Assert.False(CLDokumentSp.SkasujDokumentSpPrzygotowanie(paragon.DokId, true, false));
        }
    }
}
