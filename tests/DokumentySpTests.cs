/*
 * Integration tests for sales invoices, receipts, corrections, warehouse documents, cash slips and
 * register reports, run against the MagazynDanych tables. Each test instance builds its own
 * fixture in the constructor, tagged with a random marker: a currency with rate 4.2567 in today's
 * table, a 23% VAT rate, a unit, a customer, a cash payment method, a branch with its register,
 * and an annotation. Helpers create drafts, add lines, issue invoices and list the register's cash
 * slips; ZKomunikatami answers the message boxes that refusals show. Dispose deletes the rate
 * table and puts back the global user, seller, branch and payment-method ids, and the collection
 * keeps these tests from running in parallel with others in it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SelroTro.ObiektyDanych;
using SelroTro.Ogolne;
using SelroTro.Ogolne.Consts;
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
        /// <summary>
        /// Field initialisers run before the constructor body, so these hold the globals from
        /// before the fixture replaces them.
        /// </summary>
        private readonly User poprzedni = User.CurrentUser;
        private readonly int poprzedniSprzedawca = CLOgolne.UzytkownikSprzedazyId, poprzedniaFilia = CLOgolne.AktualnieWybranaFilia,
            gotowkaId = SposobPlatnosci.GotowkaID, polcardId = SposobPlatnosci.PolcardID;
        private readonly CLKursy kursy = new CLKursy();
        /// <summary>
        /// "D" plus 8 hex characters. It goes into every fixture name so each test's rows can be
        /// found. Its first 4 characters are the currency code.
        /// </summary>
        private readonly string znacznik = "D" + Guid.NewGuid().ToString("N").Substring(0, 8);
        private readonly int waluta, tabela, kontrahent, vat, jm, gotowka, filia, kasa, adnotacja;

        public DokumentySpTests()
        {
            // User 903 is both the admin and the seller. Tests expect 903 as a document's user id
            // and pass it as the user to cash calls.
            User.CurrentUser = new User { Uzyt_id = 903, NazwiskoImie = "Sprzedawca Jan", Admin = true };
            CLOgolne.UzytkownikSprzedazyId = 903;
            var zw = new ZWSlowniki();
            waluta = zw.ZapiszWalute(znacznik.Substring(0, 4), "P", true, false);
            vat = zw.ZapiszStawkeVat("A" + znacznik, 23m, false, 0);
            jm = zw.ZapiszJednostkeMiary("szt" + znacznik, false, 0, true);
            // The caches are read again so document code sees the new currency and unit.
            Waluty.OdswiezWaluty();
            JednostkiMiary.OdswiezJednMiar();
            // Kind 'K', valid only today. New drafts take its rate of 4.2567 and its name.
            tabela = kursy.ZapiszEdytujTabeleKursow('K', "NBP/" + znacznik, DateTime.Now.Date, DateTime.Now.Date);
            kursy.EdytujKurs(tabela, waluta, 4.2567m);
            var k = new CLKontrahent { Nazwa = "Firma " + znacznik, Skrot = znacznik, Nipx = "1234563218", Fiks = znacznik, Kod = "00-950", Miejscowosc = "Warszawa",
                Rabaty = new Dictionary<int, CLRabat>() };
            Assert.Equal('s', k.ZapiszKontrahenta(out kontrahent));
            // Cash that updates the register.
            new ZWKontrahent().ZaladujSlownikSposobPlatnosci();
            // The id is the store's next id plus 100000. The row goes in under the store's lock
            // because the same table is shared.
            gotowka = 100000 + MagazynDanych.NastepnyId("SPOSOBY_PLATNOSCI");
            lock (MagazynDanych.Blokada)
                MagazynDanych.Tabela("SPOSOBY_PLATNOSCI").Rows.Add(gotowka, "Got" + znacznik, "T", 0, "T", "N", "N", "T", "T", "N", "N", "N", "T", "T");
            // SposobPlatnosci reads the table again so it sees the new method.
            SposobPlatnosci.Odswiez();
            // A register id from its own sequence plus 700000. The branch below stores it as its
            // register, and DokumentyKasowe reads its reports.
            kasa = 700000 + MagazynDanych.NastepnyId("kasy_testowe");
            Assert.Equal('s', new CLFilia(0, "Filia", znacznik, "Prosta 1", "00-001", "Warszawa", "N", "", kasa, "", "f@x.pl", 0, "", "", "", "", "", "N", "", "Punkt", 'N').ZapiszFilie());
            // ZapiszFilie returns only a status, so the branch id is found by its short name, the
            // marker.
            filia = CLListaFilii.ZwrocSlownikIdFilia(true).Values.Single(f => f.Skrot == znacznik).FiliaId;
            CLOgolne.AktualnieWybranaFilia = filia;
            Assert.Equal('s', new Annotation(0, true, "Adn" + znacznik, "Tekst", true, false, false, false, waluta, "", 0, false, false).ZapiszAdnotacje());
            // The annotation's id is read back from the Adnotacje table by its unique name.
            adnotacja = new Annotation(MagazynDanych.Wybierz(MagazynDanych.Tabela("Adnotacje"), r => r["nazwa"] as string == "Adn" + znacznik).Rows[0]).AnnotationId;
        }

        public void Dispose()
        {
            // Only the rate table is deleted here. The other fixture rows stay, kept apart by
            // their marker.
            kursy.UsunTabKursow(tabela);
            User.CurrentUser = poprzedni;
            CLOgolne.UzytkownikSprzedazyId = poprzedniSprzedawca;
            CLOgolne.AktualnieWybranaFilia = poprzedniaFilia;
            SposobPlatnosci.GotowkaID = gotowkaId;
            SposobPlatnosci.PolcardID = polcardId;
        }

        /// <summary>
        /// Creates a draft of the given kind (an invoice by default) for the customer. It uses the
        /// fixture currency, discount 2, payment method 4 by default, factor -1, the fixture
        /// branch, fixed future due and transaction dates, and one annotation. The test below shows
        /// it gives null for an unknown customer.
        /// </summary>
        private CLDokumentSp Utworz(int kontrId, int sposob = 4, string rodzaj = CLJezykCorel.TytulDokumentu_FV, int? adnotacjaId = null) =>
            CLDokumentSp.UtworzDokumentSpPrzygotowanie(rodzaj, kontrId, waluta, 2m, sposob, new DateTime(2030, 1, 31), "N",
                "Uwagi " + znacznik, "T", -1, filia, new List<int> { adnotacjaId ?? adnotacja }, new DateTime(2029, 12, 1));

        /// <summary>
        /// Adds one line of article "IX"+marker with the given quantity and net unit price, using
        /// the fixture VAT rate and unit.
        /// </summary>
        private int Pozycja(int dokId, decimal ilosc, decimal cena) =>
            ZWPozycje.DodajPozycjeSp(dokId, 1, "PR", "IX" + znacznik, "Artykul", ilosc, cena, vat, jm, 0m);

        /// <summary>
        /// An issued cash invoice with one item: 2 x 10.00 net, VAT 23% at the document's rate.
        /// </summary>
        private CLDokumentSp Wystawiona(string rodzaj = CLJezykCorel.TytulDokumentu_FV)
        {
            // Issued with the fixture cash method, so issuing also makes a KP in the branch's
            // register.
            CLDokumentSp dok = Utworz(kontrahent, gotowka, rodzaj);
            Pozycja(dok.DokId, 2m, 10m);
            Assert.True(dok.WystawDokumentSp(false, "", false, new DateTime(2029, 12, 2), filia));
            return dok;
        }

        /// <summary>
        /// The cash slips of the register's open report, which ZwrocOtwarty1 finds for kasa, each
        /// row read as a CLDokumentKasowy.
        /// </summary>
        private List<CLDokumentKasowy> DokumentyKasowe() =>
            CLDokumentKasowy.ZwrocDokumentyKasowe(CLRaportKasowy.ZwrocOtwarty1(kasa).Rap_id, 0, 0).Rows.Cast<DataRow>().Select(r => new CLDokumentKasowy(r)).ToList();

        /// <summary>
        /// Runs code that shows messages over an FmMain, closing each with OK; gives how many.
        /// </summary>
        private static int ZKomunikatami(Action akcja)
        {
            int ile = 0;
            Form odpowiedziane = null;
            Okna.NaWatkuSTA(() =>
            {
                // The message code looks for a window named FmMain, so one is shown on the same
                // STA thread.
                using (var fmMain = new Form { Name = "FmMain", Text = "FmMain" })
                {
                    fmMain.Show();
                    // A WinForms timer ticks on this thread's message loop. That loop keeps
                    // running while a modal message box waits inside akcja, so the timer can close
                    // it.
                    var timer = new Timer { Interval = 200 };
                    timer.Tick += (s, e) =>
                    {
                        Form okno = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Name != "FmMain");
                        // A window answered on the last tick may still be closing: it counts once.
                        if (okno == null || okno == odpowiedziane)
                            return;
                        odpowiedziane = okno;
                        ile++;
                        // Setting DialogResult closes a modal form. A window without an accept
                        // button gets No, which is how a warning question is declined.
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
            // The draft is read back by id. The customer's short name comes from the customer
            // record, the rate and table name from today's table, and the author is user 903.
            CLDokumentSp dok = CLDokumentSp.ZwrocDokumentSp(Utworz(kontrahent).DokId);

            Assert.Equal(new object[] { "F", kontrahent, znacznik, waluta, 4.2567m, tabela, "NBP/" + znacznik, 2m, filia, 903 },
                new object[] { dok.Rodzaj, dok.KontrId, dok.KontrSkrot, dok.NrWaluty, dok.Kurs, dok.IdTabeliKursu, dok.TabelaKursu, dok.Skonto, dok.FiliaId, dok.UzytId });
            Assert.Equal(new object[] { 4, new DateTime(2030, 1, 31), -1, "N", "Uwagi " + znacznik, "T", new DateTime(2029, 12, 1), 0m },
                new object[] { dok.NrSposobuPlatnosci, dok.TerminPlatnosci, dok.NrFaktora, dok.Elektroniczny, dok.Uwagi, dok.DrukowanieUwag, dok.DataTransakcji, dok.Netto });
            // Each new draft gets its own number.
            Assert.NotEqual(dok.Numer, Utworz(kontrahent).Numer);
            // A customer the server does not know gives no document.
            Assert.Null(Utworz(int.MaxValue));
            // An annotation never stored: the draft is made, with message 1046.
            Assert.Equal(1, ZKomunikatami(() => dok = Utworz(kontrahent, adnotacjaId: int.MaxValue)));
            Assert.NotNull(dok);
        }

        [Fact]
        public void WartoscDlaNieaktywnejWaluty_PoKursieDokumentu()
        {
            int dokId = Utworz(kontrahent).DokId;
            // The currency's rate table is gone; the document keeps its own rate.
            kursy.UsunTabKursow(tabela);

            // 12.34 x 4.2567 = 52.527678, rounded to 52.53.
            Assert.Equal(52.53m, KursNBP.PrzeliczWartoscDlaNieaktywnejWaluty(12.34m, dokId));
        }

        [Fact]
        public void WystawienieZaGotowke_NumerKPISplata()
        {
            CLDokumentSp przygotowanie = Utworz(kontrahent, gotowka);
            Pozycja(przygotowanie.DokId, 2m, 10m);
            // The extra draft is never issued, so it adds no cash slip; the KP below is the only
            // one for this customer.
            CLDokumentSp dok = Wystawiona();
            Assert.NotEqual(przygotowanie.Numer, dok.Numer);
            // Netto stays in the currency: 2 x 10 = 20. Vat is in the local currency: 20 x 23% =
            // 4.6, and 4.6 x 4.2567 = 19.58.
            Assert.Equal(new object[] { 20m, 19.58m }, new object[] { dok.Netto, dok.Vat });

            // The whole gross amount in one KP of the branch's register, and paid on the receivable.
            CLDokumentKasowy kp = DokumentyKasowe().Single(d => d.Kontr_id == kontrahent);
            // The KP value is 20 x 4.2567 = 85.134 plus the VAT of 19.58, giving 104.714. The
            // receivable's one payment has the same value.
            Assert.Equal(new object[] { 'P', 'W', 104.714m, 1 }, new object[] { kp.Rodzaj, kp.Status, kp.Wartosc, kp.Dok_id > 0 ? 1 : 0 });
            new ZWWierzytelnosc().ZaladujNumerPrzewozowy(dok.DokId, out int wierzId);
            Assert.Equal(104.714m, CLSplata.ZwrocListeSplat(wierzId).Single().Wartosc);
        }

        [Fact]
        public void ZwrotDoDostawcy_WystawienieZKP()
        {
            // A return-to-supplier draft made by the same call with its kind char. Issuing it
            // gives it a new number.
            CLDokumentSp zd = Utworz(kontrahent, gotowka, ((char)DocumentType.ZwrotDoDostawcy).ToString());
            Pozycja(zd.DokId, 2m, 10m);
            string przygotowanie = zd.Numer;
            Assert.True(zd.WystawDokumentZD(true));
            Assert.Equal(new object[] { 20m, 19.58m, false }, new object[] { zd.Netto, zd.Vat, zd.Numer == przygotowanie });
            // The supplier pays the gross amount back: a KP of the branch's register under the ZD's number.
            CLDokumentKasowy kp = DokumentyKasowe().Single(d => d.Kontr_id == kontrahent);
            Assert.Equal(new object[] { 'P', 104.714m }, new object[] { kp.Rodzaj, kp.Wartosc });
            // An issued ZD is not issued again.
            bool wynik = true;
            Assert.Equal(1, ZKomunikatami(() => wynik = zd.WystawDokumentZD(false)));
            Assert.False(wynik);
        }

        [Fact]
        public void WystawienieOdmowy_NieaktywnyKontrahentIZerowaCena()
        {
            CLDokumentSp dok = Utworz(kontrahent, gotowka);
            Pozycja(dok.DokId, 1m, 0m);
            // The customer row is edited directly, under the store lock. "NIE" makes issuing
            // refuse with one message, and the draft keeps its number.
            lock (MagazynDanych.Blokada)
                ZWKontrahent.Kontrahent(kontrahent)["AKTYWNY"] = "NIE";
            bool wynik = true;
            Assert.Equal(1, ZKomunikatami(() => wynik = dok.WystawDokumentSp(false, "", false, DateTime.Today, filia)));
            Assert.False(wynik);
            Assert.Equal(dok.Numer, CLDokumentSp.ZwrocDokumentSp(dok.DokId).Numer);

            // Active again, the item with a zero price is only a warning: answered No.
            lock (MagazynDanych.Blokada)
                ZWKontrahent.Kontrahent(kontrahent)["AKTYWNY"] = "TAK";
            Assert.Equal(1, ZKomunikatami(() => wynik = dok.WystawDokumentSp(false, "", false, DateTime.Today, filia)));
            Assert.False(wynik);
            // The draft was never issued, so it can be deleted, and reading it back then gives
            // null.
            Assert.True(CLDokumentSp.SkasujDokumentSpPrzygotowanie(dok.DokId, true, false));
            Assert.Null(CLDokumentSp.ZwrocDokumentSp(dok.DokId));
        }

        [Fact]
        public void Blokada_ZmianaKontrahenta_Wydruk()
        {
            CLDokumentSp dok = Utworz(kontrahent);
            // The lock belongs to user 903. User 904 cannot take it, and 903 then releases it.
            Assert.True(dok.ZablokujDokument(false, false));
            User.CurrentUser = new User { Uzyt_id = 904, Admin = true };
            Assert.False(dok.ZablokujDokument(false, false));
            User.CurrentUser = new User { Uzyt_id = 903, Admin = true };
            dok.OdblokujDokument();

            var k2 = new CLKontrahent { Nazwa = "Inna " + znacznik, Skrot = "I" + znacznik, Nipx = "1234563218", Fiks = "I" + znacznik, Kod = "00-950",
                Miejscowosc = "Warszawa", Rabaty = new Dictionary<int, CLRabat>() };
            Assert.Equal('s', k2.ZapiszKontrahenta(out int drugi));
            // The invoice moves to the second customer, and the stored short name follows the new
            // customer's record.
            Assert.True(dok.ZmienKontrahentaDokumentu(drugi, "", "", false, true));
            Assert.Equal(new object[] { drugi, "I" + znacznik }, new object[] { dok.KontrId, CLDokumentSp.ZwrocDokumentSp(dok.DokId).KontrSkrot });
            // A goods receipt (kind P) changes its supplier through its own call, under the short name given.
            CLDokumentMag pz = CLDokumentMag.ZwrocDokumentMag(ZWDokument.DodajDokumentMag(((char)DocumentType.PrzyjecieTowaru).ToString(), kontrahent, filia, 0, 1, 0));
            Assert.True(pz.ZmienKontrahentaDokumentu(drugi, "S" + znacznik, "I" + znacznik, false, true));
            Assert.Equal(new object[] { drugi, "S" + znacznik }, new object[] { pz.KontrId, CLDokumentMag.ZwrocDokumentMag(pz.DokId).KontrSkrot });
            bool zmiana = true;
            // An unknown customer id gives one message and false, and the goods receipt keeps its
            // previous customer.
            Assert.Equal(1, ZKomunikatami(() => zmiana = pz.ZmienKontrahentaDokumentu(int.MaxValue, "", "", false, true)));
            Assert.Equal(new object[] { false, drugi }, new object[] { zmiana, pz.KontrId });

            Assert.True(dok.WydrukujDokument(false, false));
            // Each print is counted, so two prints leave StanWydrukowania at "2".
            Assert.True(dok.WydrukujDokument(false, false));
            Assert.Equal("2", dok.StanWydrukowania);
            // A WZ prints in the customer's WZ print kind (not "ask", so no question).
            CLKontrahent.ZaladujKontrahenta(drugi).ZapiszRodzajWydrukuWZ("R");
            // A WZ linked to the invoice. Printing its original records the print kind in
            // wydruki_dokumentow, here the customer's "R".
            CLDokumentMag wz = CLDokumentMag.ZwrocDokumentMag(ZWDokument.DodajDokumentMag(MessageCatalog.mx(-967952965), drugi, filia, dok.DokId, 1, 0));
            wz.DrukujOryginal("");
            Assert.Equal("R", MagazynDanych.Tabela("wydruki_dokumentow").Select("dok_id = " + wz.DokId).Single()["rodzaj_wydruku"]);
            // "Ask": FmWydrukWZ asks, its first kind is taken.
            CLKontrahent.ZaladujKontrahenta(drugi).ZapiszRodzajWydrukuWZ("P");
            // The print-kind window is modal, so printing runs on an STA thread while Okna.Zamknij
            // answers OK.
            Okna.NaWatkuSTA(() =>
            {
                using (Okna.Zamknij(DialogResult.OK))
                    wz.DrukujOryginal("");
            });
            // The rows are sorted by date, so the last one is this second print.
            Assert.Equal("B", MagazynDanych.Tabela("wydruki_dokumentow").Select("dok_id = " + wz.DokId, "data").Last()["rodzaj_wydruku"]);
        }

        [Fact]
        public void PoWystawieniu_AnulowanieUwagiDefiskalizacjaFakturaDoParagonu()
        {
            CLDokumentSp dok = Wystawiona();
            dok.ZapiszUwagi("Nowe " + znacznik);
            dok.DefiskalizujDokument();
            // Cancelling returns the ids of the reversal documents made, here one. Its net is -20
            // and it is linked to the original.
            int[] storno = dok.AnulujDokument("Storno", false);
            CLDokumentSp s = CLDokumentSp.ZwrocDokumentSp(storno.Single());
            Assert.Equal(new object[] { "Nowe " + znacznik, "N", -20m, dok.DokId }, new object[] { CLDokumentSp.ZwrocDokumentSp(dok.DokId).Uwagi, dok.Zafiskalizowany, s.Netto, s.IdPowiazanego });
            // A cancelled document is not cancelled twice.
            Assert.Null(new ZWSprzedaz().AnulujDokumentSp(dok.DokId, dok.Numer, kontrahent, "", 0, filia, 903, false, false));

            CLDokumentSp paragon = Wystawiona(CLJezykCorel.TytulDokumentu_PAR);
            // Returns the new invoice's number. The invoice is found by that number and kind 'F'
            // in the sales table; its net is 20 and it is linked to the receipt.
            string numer = paragon.UtworzFaktureDlaParagonu();
            CLDokumentSp faktura = CLDokumentSp.ZwrocDokumentSp((int)ZWSprzedaz.DokumentySp.Select("dok_nr = '" + numer + "' AND dok_rodz = 'F'").Single()["doksp_id"]);
            Assert.Equal(new object[] { 20m, true, paragon.DokId }, new object[] { faktura.Netto, faktura.FakturaParagonowa, faktura.IdPowiazanego });
            // A second invoice for the same receipt gives an empty string.
            Assert.Equal(string.Empty, new ZWDokument().UtworzFaktureDlaParagonu(paragon.DokId, 903, "pc"));
            // An issued document is no draft to delete.
            Assert.False(CLDokumentSp.SkasujDokumentSpPrzygotowanie(paragon.DokId, true, false));
        }

        [Fact]
        public void Korekta_KWIPozycjaPoDwochKorektach()
        {
            CLDokumentSp dok = Wystawiona();
            // The issued invoice has one line, found by document id in PozycjeSp.
            int pozId = (int)ZWPozycje.PozycjeSp.Select("DOKSP_ID = " + dok.DokId).Single()["POZid"];
            CLPozycja poz = CLPozycja.ZaladujPozycje(pozId);
            Assert.Equal(new object[] { 10m, 2m, "szt" + znacznik, dok.Numer, false }, new object[] { poz.Cena, poz.Ilosc, poz.JednostkaMiary, poz.NumerSp, poz.CzyJestKorekta() });
            // The number of KW slips before any correction. The later checks count up from it.
            int kw = DokumentyKasowe().Count(d => d.Rodzaj == 'W');

            // Two pieces down to one: the KW pays the difference out of the register.
            Func<CLDokumentSp> korekta = () => CLDokumentSp.UtworzDokumentKorektaPrzygot(CLJezykCorel.TytulDokumentu_FVK, dok.DokId, kontrahent, waluta, dok.Kurs,
                tabela, "", "N", -1, 1, 0m, gotowka, DateTime.Today, "Zwrot", new List<int>(), "", "", DateTime.Today);
            CLDokumentSp k1 = korekta();
            Assert.NotEqual(string.Empty, poz.UtworzPozycjeKorekty(k1.DokId, 1m, 10m, 1m, 10m, 2m, false));
            Assert.True(k1.SprawdzCzyWystawicKorekte());
            Assert.True(k1.WystawKorekte());
            // The net is -10, one piece at 10 taken off. The correction links to the invoice and
            // adds one KW.
            Assert.Equal(new object[] { -10m, dok.DokId, kw + 1 }, new object[] { k1.Netto, k1.IdPowiazanego, DokumentyKasowe().Count(d => d.Rodzaj == 'W') });

            // The second correction's price counts only once it is issued (or asked for the last one).
            CLDokumentSp k2 = korekta();
            poz.UtworzPozycjeKorekty(k2.DokId, 1m, 8m, 0m, 10m, 1m, false);
            poz.ZwrocCeneIloscPoKorektach(out decimal cena, out decimal ilosc, false);
            Assert.Equal(new[] { 10m, 1m }, new[] { cena, ilosc });
            poz.ZwrocCeneIloscPoKorektach(out cena, out ilosc, true);
            Assert.Equal(new[] { 8m, 1m }, new[] { cena, ilosc });
            // Removing k2's line and then k2 itself leaves only k1, so the line still has a
            // correction.
            Assert.True(poz.UsunPozycjeKorekty());
            Assert.True(k2.UsunKorektePrzygot());
            Assert.Null(CLDokumentSp.ZwrocDokumentSp(k2.DokId));
            Assert.True(poz.CzyJestKorekta());

            // A correction up, issued the delivery way, pays the difference out in a KW.
            CLDokumentSp k3 = korekta();
            poz.UtworzPozycjeKorekty(k3.DokId, 1m, 12m, 0m, 10m, 1m, false);
            Assert.True(k3.WystawKorekteDostawy());
            poz.ZwrocCeneIloscPoKorektach(out cena, out ilosc, false);
            // One piece from 10 to 12 gives a net of +2. The line now reads price 12 and quantity
            // 1, and a second KW has been made.
            Assert.Equal(new[] { 12m, 1m, 2m, kw + 2 }, new[] { cena, ilosc, k3.Netto, DokumentyKasowe().Count(d => d.Rodzaj == 'W') });

            // With no payment method (-1) corrections are issued without a cash slip.
            Func<CLDokumentSp> bezPlatnosci = () => CLDokumentSp.UtworzDokumentKorektaPrzygot(CLJezykCorel.TytulDokumentu_FVK, dok.DokId, kontrahent, waluta, dok.Kurs,
                tabela, "", "N", -1, 1, 0m, -1, DateTime.Today, "Zwrot", new List<int>(), "", "", DateTime.Today);
            CLDokumentSp k4 = bezPlatnosci(), k5 = bezPlatnosci();
            poz.UtworzPozycjeKorekty(k4.DokId, 1m, 11m, 0m, 12m, 1m, false);
            Assert.True(k4.WystawKorekte());
            poz.UtworzPozycjeKorekty(k5.DokId, 1m, 13m, 0m, 11m, 1m, false);
            Assert.True(k5.WystawKorekteDostawy());
            // Neither k4 nor k5 adds a KW, so the count stays at kw + 2.
            Assert.Equal(kw + 2, DokumentyKasowe().Count(d => d.Rodzaj == 'W'));
        }

        [Fact]
        public void KorektaOdmowy_BezPozycjiIBrakGotowkiWKasie()
        {
            CLDokumentSp dok = Wystawiona();
            CLDokumentSp k = CLDokumentSp.UtworzDokumentKorektaPrzygot(CLJezykCorel.TytulDokumentu_FVK, dok.DokId, kontrahent, waluta, dok.Kurs,
                tabela, "", "N", -1, 1, 0m, gotowka, DateTime.Today, "Zwrot", new List<int>(), "", "", DateTime.Today);
            bool sprawdzona = true, wystawiona = true, dostawy = true, wyplata = true;
            // Each refusal shows its message: no lines to correct, nor to issue; too little cash.
            Assert.Equal(4, ZKomunikatami(() =>
            {
                sprawdzona = k.SprawdzCzyWystawicKorekte();
                wystawiona = k.WystawKorekte();
                dostawy = k.WystawKorekteDostawy();
                // 1,000,000 is more than the register holds after one 104.714 KP, while 100 fits.
                wyplata = dok.SprawdzCzyMoznaWyplacicZKasy(1000000m);
            }));
            Assert.Equal(new[] { false, false, false, false }, new[] { sprawdzona, wystawiona, dostawy, wyplata });
            Assert.True(dok.SprawdzCzyMoznaWyplacicZKasy(100m));
            // A draft is not corrected.
            Assert.Null(CLDokumentSp.UtworzDokumentKorektaPrzygot(CLJezykCorel.TytulDokumentu_FVK, k.DokId, kontrahent, waluta, 1m, tabela, "", "N", -1, 1, 0m, 4,
                DateTime.Today, "", new List<int>(), "", "", DateTime.Today));
            // A collective correction (KI) is found by its own id.
            CLDokumentSp ki = CLDokumentSp.UtworzDokumentKorektaPrzygot(CLJezykCorel.TytulDokumentu_KI, dok.DokId, kontrahent, waluta, 1m, tabela, "", "N", -1, 1, 0m, 4,
                DateTime.Today, "", new List<int>(), "", "", DateTime.Today);
            Assert.Equal(ki.Numer, CLDokumentSp.ZwrocDokumentKorektaZbiorcza(ki.DokId).Numer);
        }

        [Fact]
        public void PlatnoscDzielona_DwieSplatyIDwaKP()
        {
            CLDokumentSp dok = Utworz(kontrahent, gotowka);
            Pozycja(dok.DokId, 2m, 10m);
            // An extra cash payment of 4.714 beside the main method. On issue, the 104.714 gross
            // splits into 100 and 4.714, each becoming both a payment on the receivable and a KP.
            new ClDokumentDodSpPlatnosci { DokspId = dok.DokId, NrSposobuPlatnosci = gotowka, Wartosc = 4.714m }.ZapiszDodatkowaFormePlatnosci();
            dok = CLDokumentSp.ZwrocDokumentSp(dok.DokId);
            Assert.Equal(4.714m, ClDokumentDodSpPlatnosci.ZwrocDodatkowaSposobPlatnosci(dok.DokId).Wartosc);
            Assert.True(dok.WystawDokumentSp(false, "", false, DateTime.Today, filia));

            new ZWWierzytelnosc().ZaladujNumerPrzewozowy(dok.DokId, out int wierzId);
            Assert.Equal(new[] { 100m, 4.714m }, CLSplata.ZwrocListeSplat(wierzId).Select(s => s.Wartosc));
            Assert.Equal(new[] { 100m, 4.714m }, DokumentyKasowe().Where(d => d.Kontr_id == kontrahent).Select(d => d.Wartosc));
        }

        [Fact]
        public void DokumentyMagazynowe_WZWydanieRezerwacjaIOdczyt()
        {
            CLDokumentSp dok = Wystawiona();
            CLKontrahent.ZaladujKontrahenta(kontrahent).ZapiszRodzajWydrukuWZ("R");
            int wzId = ZWDokument.DodajDokumentMag("W" + znacznik, kontrahent, filia, dok.DokId, 1, 512);
            CLDokumentMag wz = CLDokumentMag.ZwrocDokumentMagPowiazany(dok.DokId);
            // The WZ is created with the invoice's id. It is found from the invoice, and the
            // invoice from it; its read-back fields show the link and personal pickup.
            Assert.Equal(new object[] { wzId, dok.DokId.ToString(), true, true }, new object[] { wz.DokId, wz.DokSprzedazy, wz.CzyOdbiorOsobisty, wz.SprawdzPrzypisanieDoDokSp() });
            Assert.Equal(dok.Numer, CLDokumentSp.ZwrocDokumentSpPowiazany(wzId).Numer);

            Assert.True(wz.WydajNaMagazynie());
            // After issuing from the warehouse, the check returns 0. Closing the reservation then
            // sets the status to dokZREALIZOWANA.
            Assert.Equal(0, new ZWMagazyn().SprawdzWydanieDokumentu(wzId));
            wz.ZamknijRezerwacjeInternetowa();
            Assert.Equal(Tlumaczenie.dokZREALIZOWANA, CLDokumentMag.ZwrocDokumentMag(wzId).Status);
            Assert.Equal(CLDokumentMag.ZwrocDokumentMag(wzId).Numer, wz.WystawDokumentWZ(CLKontrahent.ZaladujKontrahenta(kontrahent)));
            Assert.Equal(new object[] { dok.DokId, Tlumaczenie.dokSPRZEDAZ_INTERNETOWA }, new object[] { wz.DokId, wz.Rodzaj });
            // Without a customer the WZ is issued with the default print kind.
            CLDokumentMag bez = CLDokumentMag.ZwrocDokumentMag(ZWDokument.DodajDokumentMag("W" + znacznik, 0, filia, dok.DokId, 1, 0));
            Assert.Equal(bez.Numer, bez.WystawDokumentWZ(null));

            int pzk = ZWDokument.DodajDokumentMag(ZWDokument.RodzajPZK, kontrahent, filia, dok.DokId, 1, 0);
            int pzm = ZWDokument.DodajDokumentMag(Tlumaczenie.zwPZ_PRZYJECIE_WEWNETRZNE, kontrahent, filia, dok.DokId, 2, 0);
            // The PZK made with the invoice's id is the one loaded for corrections. The internal
            // PZ in warehouse 2 is the one found for an MM, with no WZ (null).
            Assert.Equal(pzk, CLDokumentMag.ZaladujPzKDlaKorekty(dok.DokId).DokId);
            CLDokumentMag.ZwrocDokumentyPzMWz_DlaMM(dok.DokId, out CLDokumentMag pz, out CLDokumentMag wzm);
            Assert.Equal(new object[] { pzm, 2, null }, new object[] { pz.DokId, pz.NrMagazynu, wzm });
            Assert.Null(CLDokumentMag.ZwrocDokumentMag(int.MaxValue));
        }

        [Fact]
        public void Kasa_KPKWRozliczenieKartaIStanKasy()
        {
            string kp = CLKasa.WystawDokumentKP(0, "N1", 50m, 903, kontrahent, true, false, filia);
            // One more line on the same KP when no new document is asked for.
            Assert.Equal(kp, CLKasa.WystawDokumentKP(0, "N2", 10m, 903, kontrahent, false, false, filia));
            Assert.StartsWith("KP/", kp);
            // The register holds 60. A KW of exactly 60 is allowed; one cent more is not.
            Assert.True(CLKasa.SprawdzCzyKwNieSpowodujeStanuUjemnegoKasy(filia, 60m).Status);
            Assert.False(CLKasa.SprawdzCzyKwNieSpowodujeStanuUjemnegoKasy(filia, 60.01m).Status);
            Assert.StartsWith("KW/", CLKasa.WystawDokumentKW(0, "N3", 20m, 903, kontrahent, true, false));
            // After a KW of 20 the register holds 40.
            Assert.False(CLKasa.SprawdzCzyKwNieSpowodujeStanuUjemnegoKasy(filia, 40.01m).Status);
            // A card settlement is kept apart ('P') and counts in no balance.
            Assert.NotEqual(kp, CLKasa.WystawDokumentRozliczeniePolcardKP(0, "N4", 30m, 903, kontrahent, false, filia));
            Assert.Equal(new[] { "P60W", "W20W", "P30P" }, DokumentyKasowe().Select(d => "" + d.Rodzaj + d.Wartosc.ToString("0.##") + d.Status));
            // The card KP of 30 does not raise the balance, so 40 is still the limit.
            Assert.True(CLKasa.SprawdzCzyKwNieSpowodujeStanuUjemnegoKasy(filia, 40m).Status);
        }

        [Fact]
        public void DokumentKasowy_PozycjeUwagiKontrahentWydrukUsuniecie()
        {
            CLKasa.WystawDokumentKP(0, "N1", 50m, 903, kontrahent, true, false, filia);
            CLDokumentKasowy dok = DokumentyKasowe().Single();
            // A second line of 5 on the KP. Then the first line is cut to 45, the second deleted,
            // and a repeat delete fails.
            new CLPozycjaDokumentuKasowego(dok.Dok_id, 0, "N2", 5m).Zapisz();
            dok.ZwrocPozycjeDokumentu();
            CLPozycjaDokumentuKasowego[] linie = dok.ListaPozycji.Values.ToArray();
            linie[0].Wartosc = 45m;
            Assert.True(linie[0].Edytuj());
            Assert.True(linie[1].Usun(true));
            Assert.False(linie[1].Usun(true));
            dok.Uwagi = "U" + znacznik;
            Assert.True(dok.AktualizujUwagi());
            dok.Kontr_id = 0;
            dok.AktualizujKontrahenta();
            Assert.True(dok.Drukuj(false));
            CLDokumentKasowy po = DokumentyKasowe().Single();
            // The value follows the remaining line (45), printing sets StanWydruku to 'T', and
            // Opis keeps the first line's text.
            Assert.Equal(new object[] { 45m, "U" + znacznik, 0, 'T', "N1" }, new object[] { po.Wartosc, po.Uwagi, po.Kontr_id, po.StanWydruku, po.Opis });
            dok.Usun();
            // Deleting the slip leaves the open report with no slips.
            Assert.Empty(DokumentyKasowe());
        }

        [Fact]
        public void RaportyKasowe_ZamkniecieKasyStanowiskoweIProtokol()
        {
            CLRaportKasowy rap = CLRaportKasowy.ZwrocOtwartyLubNowy(kasa);
            CLKasa.WystawDokumentKP(0, "N1", 70m, 903, kontrahent, true, false, filia);
            CLKasa.WystawDokumentKW(0, "N2", 20m, 903, kontrahent, true, false);
            rap.Wydrukuj();
            // Closing works once; a second attempt fails, and the register is left with no open
            // report.
            Assert.True(rap.Zamknij());
            Assert.False(rap.Zamknij());
            Assert.Null(CLRaportKasowy.ZwrocOtwarty1(kasa));
            CLRaportKasowy nowy = CLRaportKasowy.ZwrocOtwartyLubNowy(kasa);
            // 70 in and 20 out give a closing amount of 50, the next report opens with 50, and the
            // register now has two reports.
            Assert.Equal(new object[] { 50m, 50m, 2 }, new object[] { new CLRaportKasowy(CLRaportKasowy.ZwrocRaporty(kasa).Rows[0]).KwotaZamkniecia, nowy.KwotaOtwarcia,
                CLRaportKasowy.ZwrocRaporty(kasa).Rows.Count });

            // A branch with workstation tills: cash needs this PC's till and its open report.
            int kasa2 = kasa + 500000;
            // This branch has "T" where the first one has "N". Per the comment above, that makes
            // it use workstation tills.
            Assert.Equal('s', new CLFilia(0, "Filia", "S" + znacznik, "Prosta 1", "00-001", "Warszawa", "N", "", kasa2, "", "f@x.pl", 0, "", "", "", "", "", "T", "", "Punkt", 'N').ZapiszFilie());
            int filia2 = CLListaFilii.ZwrocSlownikIdFilia(true).Values.Single(f => f.Skrot == "S" + znacznik).FiliaId;
            string pc = CLOgolne.KasaPCID;
            try
            {
                // A PC id unique to this test, put back in finally.
                CLOgolne.KasaPCID = "PC" + znacznik;
                Assert.False(CLKasa.SprawdzCzyMoznaWystawicDokGotowkowy(gotowka, filia2).Status);
                int kasaWew = ZWKasa.DodajKaseWew("Stanowisko", CLOgolne.KasaPCID, kasa2, filia2);
                Assert.Equal(filia2, CLKasaWew.ZwrocKaseDlaPC(CLOgolne.KasaPCID).FiliaId);
                Assert.False(CLKasa.SprawdzCzyMoznaWystawicDokGotowkowy(gotowka, filia2).Status);
                CLRaportKasowy rap2 = CLRaportKasowy.ZwrocOtwartyLubNowy(kasa2);
                ClRaportKasowyWew wew = ClRaportKasowyWew.OtworzNowyRaportKasowy(0, 903, kasaWew, rap2.Rap_id);
                // Cash documents need both a till for this PC and an open report on it. It is
                // false with neither, false with only the till, and true once the till's report is
                // open.
                Assert.True(CLKasa.SprawdzCzyMoznaWystawicDokGotowkowy(gotowka, filia2).Status);
                CLKasa.WystawDokumentKP(0, "N3", 15m, 903, kontrahent, true, false, filia2);
                // The till report's balance is the one 15 KP. The lookup by user 903 and the
                // lookup by till and report both return this same report.
                Assert.Equal(new object[] { 15m, wew.Rapwew_id, wew.Rapwew_id }, new object[] { wew.PrzeliczBilansRaportu(),
                    ClRaportKasowyWew.ZwrocRaportKasowyWew(903).Rapwew_id, ClRaportKasowyWew.ZwrocRaportWew(kasaWew, rap2.Rap_id, true).Rapwew_id });
                // The branch is switched so the list of available tills is taken for filia2.
                // Dispose restores the previous branch.
                CLOgolne.AktualnieWybranaFilia = filia2;
                Assert.Equal(kasaWew, CLKasaWew.ZwrocDostepneKasy().Single().KasaWew_id);
                // Records a transfer of 50 from the closed report to the new report.
                new CLProtokolRaportowy(rap.Rap_id, rap2.Rap_id, 50m).Zapisz();
                Assert.Single(MagazynDanych.Tabela("protokoly_raportowe").Select("raport_zrodlo_id = " + rap.Rap_id + " AND wartosc = 50"));
            }
            finally
            {
                CLOgolne.KasaPCID = pc;
            }
        }

        [Fact]
        public void TaxFree_DlaParagonuZmianaSprawdzenieZapisOdczyt()
        {
            CLDokumentSp paragon = Utworz(kontrahent, gotowka, CLJezykCorel.TytulDokumentu_PAR), drugi = Utworz(kontrahent, gotowka, CLJezykCorel.TytulDokumentu_PAR);
            Pozycja(paragon.DokId, 10m, 100m);
            Pozycja(drugi.DokId, 1m, 10m);
            var podrozny = new CLTaxFreeKontrahent(int.MinValue, "Nowak", "Jan", "DE", "10115", "Berlin", "Str 1", "P" + znacznik);
            Assert.True(podrozny.ZapiszKontrahenta());

            var tf = new CLTaxFree(drugi.DokId, filia, drugi.Numer, podrozny);
            // drugi is 1 x 10 net, too small for a tax-free form. Moving the form to the 10 x 100
            // receipt passes the check.
            Assert.Equal(CLTaxFree.KodyBledu.WartoscZaMala, tf.SprawdzPozycje());
            tf.ZmienParagon(paragon.DokId);
            Assert.Equal(CLTaxFree.KodyBledu.Sukces, tf.SprawdzPozycje());
            // Returns the ids of the lines used. The form read back keeps the receipt, the
            // traveller and a line value of 10 x 100 = 1000.
            Assert.True(tf.ZapiszTaxFree(out int[] uzyte));
            var wczytany = new CLTaxFree(tf.Tf_id, filia);
            Assert.Equal(new object[] { paragon.DokId, paragon.Numer, "Nowak", "P" + znacznik, 1000m, uzyte.Single() },
                new object[] { wczytany.Doksp_id, wczytany.Numer_Paragonu, wczytany.TaxFreeKontrahent.Nazwisko, wczytany.TaxFreeKontrahent.Nr_paszportu,
                    wczytany.TaxFreePozycje[1].WartoscNetto, wczytany.TaxFreePozycje[1].Poz_id });
            // An item not on the receipt is refused, and the form keeps its id.
            wczytany.Doksp_id = drugi.DokId;
            Assert.False(wczytany.ZapiszTaxFree(out uzyte));
            Assert.Equal(tf.Tf_id, wczytany.Tf_id);
        }

        [Fact]
        public void Rozliczenia_StronaSplatyNadplataNumerPrzewozowy()
        {
            CLDokumentSp a = Wystawiona(), b = Wystawiona();
            new ZWWierzytelnosc().ZaladujNumerPrzewozowy(a.DokId, out int wa);
            new ZWWierzytelnosc().ZaladujNumerPrzewozowy(b.DokId, out int wb);
            // Lists the customer's receivables in the fixture branch. The paid flag and the
            // partly-paid flag select the rows, and each row is split on '|' into a CLRozliczenia.
            Func<char, bool, CLRozliczenia[]> strona = (splacona, czesciowo) => CLRozliczenia.WczytajWierzytelnosci(0, "wierz_id", "", false, 'W', 10, kontrahent, splacona,
                false, new[] { filia }, czesciowo, 0, false, "").Select(w => new CLRozliczenia(w.Split('|'))).ToArray();
            // Both are paid in full at issue (cash); one payment taken back leaves b partly unpaid.
            Assert.Equal(new[] { wa, wb }, strona('T', false).Select(r => r.Wierz_id));
            CLSplata splata = CLSplata.ZwrocListeSplat(wb).Single();
            Assert.True(splata.UsunSplate(wb, 'N'));
            // b's only payment is removed and 4.714 is paid again, so b is partly paid: 104.71
            // due, 4.714 paid.
            Assert.True(new CLSplata(4.714m, 'N', DateTime.Today).ZapiszSplate(wb, 1m, false, gotowka));
            CLRozliczenia r = strona('N', true).Single();
            Assert.Equal(new object[] { wb, b.Numer, true, 104.71m, 4.714m, 'W' }, new object[] { r.Wierz_id, r.NumerDok, r.SplataCzesciowa, r.WartoscPLN, r.Splacona_kwota, r.Typ });
            Assert.Equal(new[] { 4.714m }, CLSplata.ZwrocSlownikSplat(new List<int> { wa, wb })[wb].Select(s => s.Wartosc));
            Assert.Equal(wb, CLRozliczenia.WczytajWierzytelnosci(wa, "wierz_id", "", false, 'W', 1, kontrahent, ' ', false, null, false, 0, false, "").Select(w => int.Parse(w.Split('|')[0])).Single());

            Assert.True(CLRozliczenia.ZapiszNumerPrzewozowy(new[] { wa, wb }, "LP" + znacznik));
            // A list with an unknown id is refused. wa keeps "LP"+marker, and it is now the only
            // fully paid receivable.
            Assert.False(CLRozliczenia.ZapiszNumerPrzewozowy(new[] { wa, int.MaxValue }, "X"));
            Assert.Equal("LP" + znacznik, strona('T', false).Single().NumerPrzewozowy);

            new CLRozliczenia(CLKontrahent.ZaladujKontrahenta(kontrahent), 12.5m).ZapiszNadplateKontrahenta();
            CLRozliczenia.AktualizujNadplateKontr(kontrahent, 7m, 'T');
            // An overpayment of 12.5 is stored first. After the update with 7 and 'T', it reads
            // back as 7.
            Assert.Equal(7m, CLRozliczenia.ZwrocNadplateKontrahenta(kontrahent));
        }

        [Fact]
        public void PozycjaKoszyka_RabatyBruttoVatMarzaRegeneracja()
        {
            // This test's own warehouse, where the purchase cost below is set.
            const int mag = 9611;
            Func<decimal, CLArtykul> zapisany = cena =>
            {
                string indeks = "K" + Guid.NewGuid().ToString("N").Substring(0, 10).ToUpperInvariant();
                var a = new CLArtykul { Prefiks = "TK", Indeks = indeks, PrefiksIndeks = "TK" + indeks, Nazwa = "Art " + indeks, Rodzaj = 'T', Aktywny = true,
                    PodstawowaCenaZbytu = cena, WysylkaKurier = "N", WyprzedazStan = -1 };
                Assert.Equal('s', a.ZapiszArtykul(0));
                return CLArtykul.ZwrocArtykul(a.Art_id, 0, 0, true, mag);
            };
            CLArtykul art = zapisany(100m), rdzen = zapisany(15m);
            CLDaneMagazynowe stan = art.Magazyny[mag];
            // A purchase cost of 40 in the local currency is 40 / 4 = 10 in the line's currency.
            stan.CenaZakupuFIFO = 40m;
            Assert.Equal('s', stan.AktualizujDaneMagazynowe(stan.Mag_id));
            int eksport = kursy.ZapiszEdytujTabeleKursow('E', "E/" + znacznik, DateTime.Now.Date, DateTime.Now.Date);
            MarzaNarzut marzaNarzut = CLOgolne.MarzaNarzut;
            try
            {
                // Export rate 4 for the fixture currency. The purchase cost and the core's price
                // are converted by it.
                kursy.EdytujKurs(eksport, waluta, 4m);
                KursExportowy.OdswiezKursyExportowe();
                SlownikiTests.Zeruj(typeof(StawkiVat), "_this");
                var linia = new CLArtykulWKoszyku(CLArtykul.ZwrocArtykul(art.Art_id, 0, 0, true, mag), 3m, 'N', "", waluta, "", 0, vat, "K", DateTime.Now, "Jan", 903, 0);
                // A 66.67% discount on 100 leaves 33.33, and there are 3 pieces. Per line: 99.99 x
                // 1.23 = 122.9877, which rounds to 122.99. Unit first: 33.33 x 1.23 = 40.9959,
                // which rounds to 41.00, and 41.00 x 3 = 123.00. The VAT is then 123.00 - 123.00 /
                // 1.23 = 23.00.
                linia.UstawRabat(66.67m, true);
                // Gross per line rounds once; otherwise the unit gross is rounded first.
                Assert.Equal(new object[] { 33.33m, 66.67m, 122.99m, 123.00m, 23.00m }, new object[] { linia.Cena, linia.Rabat,
                    linia.WartoscBrutto(PrzeliczanieDok.DlaKazdejPozycji), linia.WartoscBrutto(PrzeliczanieDok.Brutto), linia.WartoscVAT(PrzeliczanieDok.Brutto) });
                // A gross discount of 12.3 is 12.3 / 1.23 = 10 net off 100, so the price is 90 and
                // the discount 10.
                linia.UstawRabatBrutto(12.3m, true);
                Assert.Equal(new object[] { 90m, 10m }, new object[] { linia.Cena, linia.Rabat });
                // Margin on the purchase cost in the line's currency: 40 / 4 = 10.
                CLOgolne.MarzaNarzut = MarzaNarzut.MARZA;
                // A margin of 20% on a cost of 10 gives 10 / 0.8 = 12.5. A markup of 20% gives 10
                // x 1.2 = 12.
                linia.WyliczCeneMarza(20m);
                Assert.Equal(12.5m, linia.Cena);
                CLOgolne.MarzaNarzut = MarzaNarzut.Narzut;
                linia.WyliczCeneMarza(20m);
                Assert.Equal(12m, linia.Cena);

                // The core is priced in the line's currency: 15 / 4.
                CLArtykulWKoszyku reg = CLArtykulWKoszyku.DodajRegeneracje(linia, rdzen.Art_id, 0, vat, 1m, "K");
                Assert.Equal(new object[] { true, 3.75m, reg }, new object[] { reg.Regeneracja, reg.Cena, linia.ArtkReg });
                // An unknown core id gives null.
                Assert.Null(CLArtykulWKoszyku.DodajRegeneracje(linia, int.MaxValue, 0, vat, 1m, "K"));

                // A customer from abroad pays no VAT; the price comes back from the article.
                CLKontrahent kontr = CLKontrahent.ZaladujKontrahenta(kontrahent);
                // Only the loaded customer object changes. The refreshed line then has 0% VAT and
                // price 100, so its gross is 3 x 100 = 300.
                kontr.Rodzaj_kraj = "U";
                linia.OdswiezDaneArtykulu(kontr, true);
                Assert.Equal(new object[] { 0m, 100m, 300m }, new object[] { linia.ProcentVat, linia.Cena, linia.WartoscBrutto(PrzeliczanieDok.Brutto) });
            }
            finally
            {
                // The global margin mode and the export table are put back even if an assertion
                // fails.
                CLOgolne.MarzaNarzut = marzaNarzut;
                kursy.UsunTabKursow(eksport);
                KursExportowy.OdswiezKursyExportowe();
            }
        }
    }
}
