/*
 * Exercises purchase orders and the supplier's online link against shared global state. The
 * constructor saves a branch with a main warehouse, selects that branch and saves a supplier.
 * Dispose clears the branch's open-order entry, deletes every online setting listed in online,
 * removes the emulated service at ws, and restores the branch and the user. Orders go from
 * creation and the open-order slot, through their lines, to sending or exporting, which set each
 * line's ordered quantity, price and status, and then to deletion, which can split the unrealised
 * rest into a new order. The DostawcaWS emulation at ws answers the stock, price, order and
 * e-invoice calls. Komunikaty and Okna drive WinForms dialogs on an STA thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelroTro.ObiektyDanych;
using SelroTro.Ogolne;
using SelroTro.UslugiZewnetrzne;
using SelroTro.UslugiZewnetrzne.WCFProfiKlient;
using Xunit;

namespace SelroTro.Tests
{
    /// <summary>
    /// Purchase orders of a branch with its main warehouse, for a supplier saved through
    /// CLKontrahent, and the supplier's online settings and web service (DostawcaWS). The current
    /// user, the selected branch and the open orders are set and restored.
    /// </summary>
    [Collection("StanGlobalny")]
    public class ZamowieniaTests : IDisposable
    {
        private readonly User poprzedni = User.CurrentUser;
        /// <summary>
        /// The selected branch is global, so it is kept here for Dispose to restore.
        /// </summary>
        private readonly int poprzedniaFilia = CLOgolne.AktualnieWybranaFilia;
        /// <summary>
        /// "Q" plus 8 upper-case hex digits. It names the branch, the supplier short names, the
        /// order creator text, the service address, the new article prefix and the export file.
        /// </summary>
        private readonly string znacznik = "Q" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
        private readonly string ws;
        private readonly int filia, mag, dostawca;
        /// <summary>
        /// Dos_id of each online setting that Online saved, deleted in Dispose.
        /// </summary>
        private readonly List<int> online = new List<int>();

        public ZamowieniaTests()
        {
            // An admin user. Id 905 is also used as each line's user and is the lock holder
            // reported to another user.
            User.CurrentUser = new User { Uzyt_id = 905, NazwiskoImie = "Zamawiajacy Jan", Admin = true };
            ws = "http://ws.test/" + znacznik;
            var f = new CLFilia(0, "Filia", znacznik, "Prosta 1", "00-001", "Warszawa", "N", "", 0, "", "f@x.pl", 0, "", "", "", "", "", "T", "", "Punkt", 'N');
            Assert.Equal('s', f.ZapiszFilie());
            // The branch id is found again by its unique short name; Single fails on zero or
            // several matches.
            filia = CLListaFilii.ZwrocWszystkieFilie().Values.Single(x => x.Skrot == znacznik).FiliaId;
            Assert.Equal('s', new CLMagazyn(0, true, "Mag " + znacznik, true, false, false, 3, false, "opis", "T", filia, false).ZapiszMagazyn());
            CLOgolne.AktualnieWybranaFilia = filia;
            // The branch is selected before its main warehouse number is read. Orders read later
            // report this branch as Filia_id.
            mag = CLListaFilii.ZwrocSlownikIdFilia(true)[filia].ZwrocMagazynGlowny().NrMagazynu;
            // "TAK" is both the supplier's GP flag and its short-name suffix.
            dostawca = Kontrahent("TAK");
        }

        public void Dispose()
        {
            // The open-order dictionary is keyed by branch here.
            CLZamowienie.OtwarteZamowienieDlaKontrahenta.Remove(filia);
            online.ForEach(d => CLDostawcaOnLine.UsunDostawceOnline(d));
            DostawcaWS.Usun(ws);
            CLOgolne.AktualnieWybranaFilia = poprzedniaFilia;
            User.CurrentUser = poprzedni;
        }

        /// <summary>
        /// Skrot is the marker plus gp, so a "TAK" supplier and a "NIE" supplier in one test
        /// differ. MPF is always "TAK", and the currency is 0 unless one is given.
        /// </summary>
        private int Kontrahent(string gp, int waluta = 0)
        {
            var k = new CLKontrahent { Nr_waluty = waluta, Nazwa = "Dostawca " + znacznik, Skrot = znacznik + gp, Nipx = "1234563218", Fiks = znacznik, Kod = "00-950", Miejscowosc = "Warszawa",
                GP = gp, MPF = "TAK", Rabaty = new Dictionary<int, CLRabat>() };
            Assert.Equal('s', k.ZapiszKontrahenta(out int id));
            return id;
        }

        private CLArtykul Artykul()
        {
            string indeks = "I" + Guid.NewGuid().ToString("N").Substring(0, 10).ToUpperInvariant();
            // NrDostawcy "D-" plus the index appears in order lines and in the exported file.
            var a = new CLArtykul { Prefiks = "ZM", Indeks = indeks, PrefiksIndeks = "ZM" + indeks, Nazwa = "Art " + indeks, Rodzaj = 'T', NrDostawcy = "D-" + indeks,
                Aktywny = true, PodstawowaCenaZbytu = 50m, WysylkaKurier = "N", WyprzedazStan = -1 };
            Assert.Equal('s', a.ZapiszArtykul(0));
            return a;
        }

        /// <summary>
        /// Saves an order for the class supplier with one line per article: 5 units at 10, status
        /// "R", remark "uwagi", user 905, saved for the branch warehouse. WczytajPozycje then fills
        /// PozycjeZamowienia, which the tests index in argument order.
        /// </summary>
        private CLZamowienie Zamowienie(params CLArtykul[] arty)
        {
            var zam = new CLZamowienie(dostawca, znacznik, User.CurrentUser);
            Assert.True(zam.Zapisz());
            foreach (CLArtykul a in arty)
                Assert.True(new CLPozycjaZamowienia(a.Art_id, zam.Zam_id, 5, 0, 10m, "R", "uwagi", 905, 0).Zapisz(mag));
            zam.WczytajPozycje();
            return zam;
        }

        /// <summary>
        /// Reads one order back through the list query filtered by its id (page 1 of 10 rows) and
        /// builds it from that row's '|'-separated fields. Single fails unless exactly one row
        /// comes back.
        /// </summary>
        private static CLZamowienie Wczytane(int zamId) =>
            new CLZamowienie(CLZamowienie.ZwrocListeZamowien(' ', false, null, true, string.Empty, 1, 10, zamId).Single().Split('|'));

        /// <summary>
        /// Rereads the lines from the stored rows, independent of any order object in memory.
        /// </summary>
        private static List<CLPozycjaZamowienia> Pozycje(int zamId) =>
            CLPozycjaZamowienia.ZwrocPozycjeZamowienia(zamId).Rows.Cast<System.Data.DataRow>().Select(r => new CLPozycjaZamowienia(r)).ToList();

        [Fact]
        public void Zamowienie_OtwartePozycjeListaKopiaBlokadaUsuniecie()
        {
            CLArtykul a = Artykul(), b = Artykul(), zastepnik = Artykul();
            var zam = new CLZamowienie(dostawca, znacznik, User.CurrentUser);
            Assert.True(zam.Zapisz());
            // Makes zam the supplier's open order. DodajPozycjeDoZamowienia then adds lines to it
            // and returns its number.
            CLZamowienie.UstawOtwarteZamowienie(dostawca, zam.Zam_id);
            Assert.Equal(zam.Numer, CLZamowienie.DodajPozycjeDoZamowienia(dostawca, znacznik, 905, "Jan", a.Art_id, 5, 10m, "R", "pilne", 905, 1m));
            CLZamowienie.DodajPozycjeDoZamowienia(dostawca, znacznik, 905, "Jan", b.Art_id, 3, 20m, "R", string.Empty, 905, 0m);

            // A line of an article the server does not know is refused.
            Assert.False(new CLPozycjaZamowienia(int.MaxValue, zam.Zam_id, 1, 0, 1m, "R", string.Empty, 905, 0).Zapisz(mag));
            CLZamowienie otwarte = CLZamowienie.ZwrocOtwarteZamowienie(dostawca);
            otwarte.WczytajPozycje();
            // Each line reads prefix plus index, quantity, remark (empty for b) and supplier
            // number.
            Assert.Equal(new[] { a.PrefiksIndeks + "|5|pilne|D-" + a.Indeks, b.PrefiksIndeks + "|3||D-" + b.Indeks },
                otwarte.PozycjeZamowienia.Select(p => p.Prefiks + p.Indeks + "|" + p.IloscZamawiana + "|" + p.Uwagi + "|" + p.Nr_dostawcy));
            // The open order is locked for its user: another user gets the holder.
            User.CurrentUser = new User { Uzyt_id = 906, Admin = true };
            // For user 906, ZablokuDoEdycji returns the holder's id "905".
            Assert.Equal("905", otwarte.ZablokuDoEdycji());
            User.CurrentUser = new User { Uzyt_id = 905, NazwiskoImie = "Zamawiajacy Jan", Admin = true };

            CLZamowienie z = Wczytane(zam.Zam_id);
            // Net 5 × 10 + 3 × 20 = 110, with status 'N', not sent, the same Guid, branch filia
            // and Rownum 1.
            Assert.Equal(new object[] { zam.Numer, dostawca, znacznik + "TAK", 110m, filia, 'N', CLZamowienie.STATUS.niewysłane, zam.Guid, 1 },
                new object[] { z.Numer, z.Dostawca_id, z.Dostawca_skrot, z.Netto, z.Filia_id, z.StatusRealizacji, z.StatusZamowienia, z.Guid, z.Rownum });
            // Both lines are listed as waiting to be ordered.
            Assert.Equal(2, CLZamowienie.ZwrocListeOczekujacychDoZamowienia().Select("ZamID = " + zam.Zam_id).Length);

            CLPozycjaZamowienia pa = otwarte.PozycjeZamowienia[0], pb = otwarte.PozycjeZamowienia[1];
            pa.Uwagi = "zmienione";
            // Edytuj writes quantity 7 and the changed remark, the substitute is stored next, and
            // pb is deleted, leaving one line.
            Assert.True(pa.Edytuj(7, 0, mag, CLPozycjaZamowienia.STATUS.niezamówiony));
            pa.ZapiszZastepnikArtykulNaPozycji(zastepnik);
            Assert.True(pb.Usun(zam.Zam_id, mag));
            CLPozycjaZamowienia po = Pozycje(zam.Zam_id).Single();
            Assert.Equal(new object[] { 7m, "zmienione", zastepnik.Art_id, zastepnik.Indeks }, new object[] { po.IloscZamawiana, po.Uwagi, po.Zastepnik_id, po.Zastepnik_indeks });

            Assert.True(otwarte.ZapiszUwagiZamowienia("Uwagi " + znacznik));
            Assert.Equal("Uwagi " + znacznik, Wczytane(zam.Zam_id).Uwagi);
            // The lines are reloaded first, so the copy takes the single edited line with quantity
            // 7.
            otwarte.PozycjeZamowienia = Pozycje(zam.Zam_id);
            otwarte.Kopiuj(User.CurrentUser, false);
            // The copy is read as the one row on page 1 of size 1 with no id filter.
            CLZamowienie kopia = new CLZamowienie(CLZamowienie.ZwrocListeZamowien(' ', false, null, false, string.Empty, 1, 1, 0).Single().Split('|'));
            Assert.Equal(new object[] { dostawca, 7m }, new object[] { kopia.Dostawca_id, Pozycje(kopia.Zam_id).Single().IloscZamawiana });

            int inny = Kontrahent("NIE");
            // The changed supplier is written by AktualizujDostawce.
            otwarte.Dostawca_id = inny;
            otwarte.AktualizujDostawce();
            Assert.Equal(inny, Wczytane(zam.Zam_id).Dostawca_id);
            CLZamowienie.UsunOtwarteZamowienie(dostawca);
            Assert.Null(CLZamowienie.ZwrocOtwarteZamowienie(dostawca));
            // An unsent order goes whole, with its lines.
            Assert.True(otwarte.Usun(false));
            Assert.Empty(CLZamowienie.ZwrocListeZamowien(' ', false, null, true, string.Empty, 1, 10, zam.Zam_id));
            Assert.Empty(Pozycje(zam.Zam_id));
            Assert.False(otwarte.Usun(false));
        }
        /// <summary>
        /// The supplier's online settings saved as the settings form saves them, with a main
        /// account F1/C1/P1 and a second one with a wrong PIN.
        /// </summary>
        private CLDostawcaOnLine Online(int kontr)
        {
            // Active, with document download on, the addresses ws and ws plus "/2", and the
            // reference, standard and commission values.
            Assert.True(new CLDostawcaOnLine(kontr, true, ws, ws + "/2", true, "REF", "STD", "KF", "KC", "KP").Zapisz());
            CLDostawcaOnLine d = CLDostawcaOnLine.ZwrocDostawceOnline(kontr);
            // Two number sets are added, "Konto" and "Zle", and "Konto" is made the main set.
            Assert.True(d.Numery.DodajNumery("F1", "C1", "P1", "Konto"));
            Assert.True(d.Numery.DodajNumery("F1", "C1", "ZLY", "Zle"));
            Assert.True(d.Numery.UstawGlowneNumery(0, "Konto"));
            // The e-invoice account of each set (no form writes it).
            foreach (System.Data.DataRow r in d.Numery.ZwrocWszystkieNumery().Rows)
            {
                // The e-invoice login becomes "L-" plus the set's PIN ("L-P1" for Konto, "L-ZLY"
                // for Zle), with password "H1" and number "N1" for both.
                r["login_ws"] = "L-" + r["Pin"];
                r["haslo_ws"] = "H1";
                r["numer"] = "N1";
            }
            Assert.True(d.Numery.ZapiszNumery());
            online.Add(d.Dos_id);
            // Reread after saving, so Numery holds the stored ids.
            return CLDostawcaOnLine.ZwrocDostawceOnline(kontr);
        }

        /// <summary>
        /// Id of the number set with that name, taken from the combo pairs.
        /// </summary>
        private static int Id(CLDostawcaOnLine d, string nazwa) => d.Numery.ZwrocNazwyDoCombo().Single(x => x.Value == nazwa).Key;

        [Fact]
        public void DostawcaOnLine_UstawieniaINumery()
        {
            CLDostawcaOnLine d = Online(dostawca);
            // MPF and GP come from the supplier ("TAK"), and SprawdzajStanCene reads "N".
            Assert.Equal(new object[] { true, true, ws, "TAK", "TAK", "REF", "KF", "KC", "KP", "N" },
                new object[] { d.Aktywny, d.PobierzDok, d.WS1, d.MPF, d.GP, d.EdiMpRef, d.KomisFiks, d.KomisCyvedor, d.KomisPin, d.SprawdzajStanCene });
            int konto = Id(d, "Konto"), zle = Id(d, "Zle");
            // The main set's numbers format as "F1 / C1 / P1" and also fill NrFiks, NrCyvedor and
            // Pin.
            Assert.Equal(new object[] { konto, "F1 / C1 / P1", "F1 / C1 / P1", "F1", "C1", "P1" }, new object[] { d.Numery.ZwrocGlownyNumerID(),
                d.Numery.ZwrocNumery(konto), d.Numery.ZwrocGlowneNumery(), d.NrFiks, d.NrCyvedor, d.Pin });
            // Duplicate names are refused, both when adding a second "Konto" and when renaming
            // "Zle" to "Konto".
            Assert.False(d.Numery.DodajNumery("F2", "C2", "P2", "Konto"));
            Assert.False(d.Numery.EdytujNumery("F1", "C1", "P9", "Zle", "Konto"));
            Assert.True(d.Numery.EdytujNumery("F1", "C1", "P9", "Zle", "Zle2"));
            Assert.True(d.Numery.ZapiszNumery());
            // With zle made the main set, the numbers show P9. An unknown id is refused.
            Assert.True(d.Numery.UstawGlowneNumery(zle, string.Empty));
            Assert.Equal(new object[] { zle, "F1 / C1 / P9" }, new object[] { d.Numery.ZwrocGlownyNumerID(), d.Numery.ZwrocGlowneNumery() });
            Assert.False(d.Numery.UstawGlowneNumery(int.MaxValue, string.Empty));

            // In use once an order names the account.
            Assert.False(d.Numery.SprawdzUzycieNumerowDostawcyOnLine(konto));
            // An order with no lines is enough. Saving its account id marks the set as in use.
            CLZamowienie zam = Zamowienie();
            zam.Dostnumery_id = konto;
            zam.AktualizujDostNumery();
            Assert.True(d.Numery.SprawdzUzycieNumerowDostawcyOnLine(konto));
            // Removing "Zle2" and saving leaves only "Konto".
            d.Numery.UsunNumery("Zle2");
            Assert.True(d.Numery.ZapiszNumery());
            Assert.Equal(new[] { "Konto" }, CLDostawcaOnLine.ZwrocDostawceOnline(dostawca).Numery.ZwrocNazwyDoCombo().Values);
            // A supplier read back and saved again keeps its flags.
            Assert.True(CLDostawcaOnLine.ZwrocDostawceOnline(dostawca).Zapisz());
            CLDostawcaOnLine ponownie = CLDostawcaOnLine.ZwrocDostawceOnline(dostawca);
            Assert.Equal(new[] { true, true }, new[] { ponownie.Aktywny, ponownie.PobierzDok });

            // The active address is the first the service answers on.
            Assert.Equal(string.Empty, d.ZwrocAktywnyAdresWS());
            DostawcaWS.DodajKonto(ws + "/2", "F1", "C1", "P1");
            Assert.Equal(ws + "/2", d.ZwrocAktywnyAdresWS());
            DostawcaWS.Usun(ws + "/2");

            // The supplier with MPF "TAK" is returned. Deleting it reports 1, and both lookups
            // then give null.
            Assert.Equal(d.Dos_id, CLDostawcaOnLine.ZwrocDostawceMPF().Dos_id);
            Assert.Equal(1, CLDostawcaOnLine.UsunDostawceOnline(d.Dos_id));
            Assert.Null(CLDostawcaOnLine.ZwrocDostawceOnline(dostawca));
            Assert.Null(CLDostawcaOnLine.ZwrocDostawceMPF());
            // A supplier saved without the GP flag has it "NIE", which the stock/price query checks.
            Assert.Equal("NIE", Online(Kontrahent("NIE")).GP);
        }

        [Fact]
        public void Zamowienie_WyslijPotwierdzStanCenaIUsunNiezrealizowane()
        {
            CLArtykul a = Artykul(), b = Artykul();
            CLDostawcaOnLine d = Online(dostawca);
            DostawcaWS.DodajKonto(ws, "F1", "C1", "P1");
            // Only a is offered, with stock 2 at 9.5. The service does not know b.
            DostawcaWS.DodajOferte(ws, a.PrefiksIndeks, new StanCenaZamowienie { Stan = 2, CenaKontrahent = 9.5m });
            CLZamowienie zam = Zamowienie(a, b);
            // Setting DostOnLine makes the main set "Konto" the order's account.
            zam.DostOnLine = d;
            Assert.Equal(Id(d, "Konto"), zam.Dostnumery_id);

            // Worked answer: a gets 2 of its 5 at 9.5, b gets status 2 with 0 at 0, and the order
            // value is 2 × 9.5 = 19.
            zam.Wyslij(null);
            Assert.Equal(CLZamowienie.STATUS.wysłane, zam.StatusZamowienia);
            CLZamowienie z = Wczytane(zam.Zam_id);
            Assert.Equal(new object[] { CLZamowienie.STATUS.wysłane, Id(d, "Konto"), 19m }, new object[] { z.StatusZamowienia, z.Dostnumery_id, z.WartoscZamowienia });
            Assert.Equal(new[] { "0|2|9.5", "2|0|0" }, Pozycje(zam.Zam_id).Select(p => (int)p.Status + "|" + p.IloscZamowiona + "|" + p.CenaZakupu));
            // Potwierdz leaves the order in the sent status.
            zam.Potwierdz();
            Assert.Equal(CLZamowienie.STATUS.wysłane, Wczytane(zam.Zam_id).StatusZamowienia);

            // Stock and price from the service; the order took the 2 in stock.
            CLOdpowiedz odp = CLPozycjaZamowienia.ZwrocStanCene(d, new[] { a.PrefiksIndeks, b.PrefiksIndeks }, 0);
            // a's stock now reads 0 after the 2 taken, and b's IloscZamowiona reads -1. The set
            // with the wrong PIN fails authorisation, and after the E5 block the answer carries
            // it.
            Assert.Equal(new object[] { true, 0m, 9.5m, -1m }, new object[] { odp.Autoryzacja, odp.ListaPozycji[0].Stan, odp.ListaPozycji[0].CenaKontrahent, odp.ListaPozycji[1].IloscZamowiona });
            Assert.False(CLPozycjaZamowienia.ZwrocStanCene(d, new[] { a.PrefiksIndeks }, Id(d, "Zle")).Autoryzacja);
            DostawcaWS.UstawBlokade(ws, "E5");
            Assert.Equal("E5", CLPozycjaZamowienia.ZwrocStanCene(d, new[] { a.PrefiksIndeks }, 0).Blokada);

            // The sent order keeps what was taken; the rest goes to a new order.
            Assert.True(zam.Usun(true));
            Assert.Equal(new[] { 2m }, Pozycje(zam.Zam_id).Select(p => p.IloscZamawiana));
            CLZamowienie reszta = new CLZamowienie(CLZamowienie.ZwrocListeZamowien(' ', false, null, false, string.Empty, 1, 1, 0).Single().Split('|'));
            Assert.Equal(new[] { a.Art_id + "|3", b.Art_id + "|5" }, Pozycje(reszta.Zam_id).Select(p => p.Art_id + "|" + p.IloscZamawiana));

            // TecCom: the lines count as ordered at their own price, the order as exported.
            reszta.WczytajPozycje();
            CLZamowienie.UstawOtwarteZamowienie(dostawca, reszta.Zam_id);
            // EksportujTecCom gives each line status 0 with its quantity at its own price 10,
            // marks the order exported and clears the open slot.
            reszta.EksportujTecCom();
            Assert.Equal(new[] { "0|3|10", "0|5|10" }, Pozycje(reszta.Zam_id).Select(p => (int)p.Status + "|" + p.IloscZamowiona + "|" + p.CenaZakupu));
            Assert.Equal(CLZamowienie.STATUS.wyeksportowane, Wczytane(reszta.Zam_id).StatusZamowienia);
            Assert.Null(CLZamowienie.ZwrocOtwarteZamowienie(dostawca));
        }

        [Fact]
        public void Zamowienie_WyslijTylkoPozycjeNiezamowione()
        {
            CLArtykul a = Artykul(), b = Artykul();
            CLDostawcaOnLine d = Online(dostawca);
            DostawcaWS.DodajKonto(ws, "F1", "C1", "P1");
            DostawcaWS.DodajOferte(ws, b.PrefiksIndeks, new StanCenaZamowienie { Stan = 2, CenaKontrahent = 9.5m });
            CLZamowienie zam = Zamowienie(a, b);
            CLPozycjaZamowienia pa = zam.PozycjeZamowienia[0];
            // a is saved as not offered, so the send skips it. The service offers only b.
            pa.Status = CLPozycjaZamowienia.STATUS.brak_w_ofercie;
            pa.AktualizujStatusPozycji(mag);
            zam.DostOnLine = d;

            // Only b is sent, and the answer goes to b, also when confirmed; a keeps its status.
            zam.Wyslij(null);
            Assert.Equal(new[] { "2|0|0", "0|2|9.5" }, Pozycje(zam.Zam_id).Select(p => (int)p.Status + "|" + p.IloscZamowiona + "|" + p.CenaZakupu));
            zam.Potwierdz();
            Assert.Equal(CLZamowienie.STATUS.wysłane, Wczytane(zam.Zam_id).StatusZamowienia);
            Assert.Equal(new[] { "2|0|0", "0|2|9.5" }, Pozycje(zam.Zam_id).Select(p => (int)p.Status + "|" + p.IloscZamowiona + "|" + p.CenaZakupu));
        }

        /// <summary>
        /// An invoice line at 23% "A" with the given price, quantity, item id and optional pair id.
        /// </summary>
        private static PozycjaFaktury Linia(string prefiks, string indeks, decimal cena, decimal ilosc, int pozId, int regId = 0) =>
            new PozycjaFaktury { Prefiks = prefiks, Indeks = indeks, ProcentVat = 23m, OznaczenieVat = "A", Cena = cena, Ilosc = ilosc, PozId = pozId, RegId = regId };

        /// <summary>
        /// Net 100, issued today, due 14 days later, StatusPobrania "N".
        /// </summary>
        private static NiepobranaFaktura Faktura(string numer, int dokumentId) =>
            new NiepobranaFaktura { Numer = numer, DokumentID = dokumentId, WartoscNetto = 100m, DataWystawienia = DateTime.Today, TerminPlatnosci = DateTime.Today.AddDays(14), StatusPobrania = "N" };

        /// <summary>
        /// Runs akcja on an STA thread over a shown FmMain, answering every message box; gives their titles.
        /// </summary>
        private static List<string> Komunikaty(Action akcja)
        {
            var tytuly = new List<string>();
            // WinForms forms need an STA thread.
            Okna.NaWatkuSTA(() =>
            {
                // A visible form named FmMain stays open while akcja runs.
                using (var fmMain = new System.Windows.Forms.Form { Name = "FmMain", Text = "FmMain" })
                using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    fmMain.Show();
                    // A WinForms timer fires on this thread's message loop, so it ticks while a
                    // message box's modal loop pumps messages. Every 100 ms each visible modal
                    // form is recorded by title and closed with OK.
                    timer.Tick += (s, e) =>
                    {
                        foreach (var f in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.Visible && f.Modal).ToList())
                        {
                            tytuly.Add(f.Text);
                            f.DialogResult = System.Windows.Forms.DialogResult.OK;
                        }
                    };
                    timer.Start();
                    akcja();
                }
            });
            // Titles are returned in the order they were shown.
            return tytuly;
        }

        [Fact]
        public void EFaktury_PobranieMapowanieKsiegowanieIPotwierdzenie()
        {
            // A currency and the 23% rate are created here, because this class's constructor makes
            // neither.
            int waluta = new Zwrotnica.ZWSlowniki().ZapiszWalute(znacznik.Substring(0, 4), "P", true, false);
            Waluty.OdswiezWaluty();
            int vat = new Zwrotnica.ZWSlowniki().ZapiszStawkeVat("A", 23m, false, 0);
            SlownikiTests.Zeruj(typeof(StawkiVat), "_this");
            // The prefix list is loaded before the invoice brings a new prefix.
            Prefiksy.ZwrocPrefiksy();
            CLArtykul znany = Artykul();
            // "N" plus marker characters 1 to 5, a prefix that the new article brings.
            string prefiks = "N" + znacznik.Substring(1, 5);
            // A supplier in the new currency. Online gives it settings, and the account added next
            // matches the main set's e-invoice login L-P1/H1/N1.
            int kontr = Kontrahent("TAK", waluta);
            Online(kontr);
            DostawcaWS.DodajKonto(ws, "L-P1", "H1", "N1");
            // Supplier data for the unknown article, with quotes in its name.
            DostawcaWS.DodajArtykul(ws, new ArtykulDane { ArtId = 501, Prefiks = prefiks, Indeks = "A1", Nazwa = "Nowy 'A'", Rodzaj = "T", NumerDostawcy = "ND", NumerOryginalu = "NO" });
            // Invoice 77 with two lines: the known article, 3 at 12.5, and the new one, 10 at 2.
            DostawcaWS.DodajFakture(ws, "L-P1", Faktura("FV/" + znacznik, 77), Linia(znany.Prefiks, znany.Indeks, 12.5m, 3, 1), Linia(prefiks, "A1", 2m, 10, 2));

            var dokumenty = new CLDokumentyDostawcy(false);
            dokumenty.UstawKontrahenta(kontr);
            var klient = new CLDostawcaFakturaMP(ws, string.Empty, "L-P1", "H1", "N1");
            // Returns the numbers of the booked deliveries, exactly one here.
            string[] zaksiegowane = dokumenty.DodanieFaktur(klient, klient.ZwrocNiepobraneFaktury(), false, false);

            // The invoice is booked as one internet delivery of both lines; the unknown article
            // is made from the supplier's data, at the prefix's margin.
            var dostawa = Zwrotnica.MagazynDanych.Wybierz(Zwrotnica.MagazynDanych.Tabela("dokumenty_dostawy"), r => r["numer"].Equals(zaksiegowane.Single())).Rows[0];
            // The header holds the supplier, the invoice number, internet flag "T", invoice value
            // 100 and the currency.
            Assert.Equal(new object[] { kontr, "FV/" + znacznik, "T", 100m, waluta }, new[] { dostawa["kontr_id"], dostawa["numer_fakt_dost"], dostawa["internetowa"], dostawa["wartosc_fakt_dost"], dostawa["nr_waluty"] });
            CLArtykul nowy = CLArtykul.ZwrocArtykul(prefiks + "A1", 0, 0, true, mag);
            // The new article's name loses its quotes ("Nowy A"), while NoweArtykuly keeps "Nowy
            // 'A'" in its '#'-joined entry.
            Assert.Equal(new object[] { "Nowy A", "ND", kontr }, new object[] { nowy.Nazwa, nowy.NrDostawcy, nowy.DostawcaId });
            Assert.Equal(nowy.Art_id + "#" + prefiks + "#A1#Nowy 'A'", dokumenty.NoweArtykuly.Single());
            // Each line holds its quantity, purchase price and the 23% rate number.
            Assert.Equal(new[] { znany.Art_id + "|3|12.5|" + vat, nowy.Art_id + "|10|2|" + vat }, Zwrotnica.MagazynDanych.Wybierz(Zwrotnica.ZWDostawa.Pozycje, r => r["dokdost_id"].Equals(dostawa["dokdost_id"]))
                .Rows.Cast<System.Data.DataRow>().Select(r => r["art_id"] + "|" + r["ilosc"] + "|" + r["cena_zakupu"] + "|" + r["stawka_vat_nr"]));

            // Receipt confirmed: the invoice is not booked again.
            Assert.Equal("T", klient.ZwrocNiepobraneFaktury().Faktury.Single().StatusPobrania);
            Assert.Empty(dokumenty.DodanieFaktur(klient, klient.ZwrocNiepobraneFaktury(), false, false));
            // The PB client with password "ZLE" fails authorisation.
            Assert.False(new CLDostawcaFakturaPB(ws, string.Empty, "L-P1", "ZLE", "N1").ZwrocNiepobraneFaktury().Autoryzacja);

            // Downloading from every supplier: a line whose article neither side knows stops that
            // supplier's booking with an error; the account with the wrong PIN gets the
            // authorisation warning, and a supplier whose accounts gave nothing the notice.
            DostawcaWS.DodajFakture(ws, "L-P1", Faktura("FV2/" + znacznik, 78), Linia(prefiks, "BRAK", 1m, 1, 1));
            var komunikaty = new CLKomunikaty();
            List<string> tytuly = Komunikaty(() => new CLDokumentyDostawcy(true).PobierzFaktury());
            Assert.Equal(new[] { komunikaty.ZwrocTekst(114) }, tytuly);
            // The service is reset to the one account with no invoices, so the supplier's accounts
            // give nothing.
            DostawcaWS.Usun(ws);
            DostawcaWS.DodajKonto(ws, "L-P1", "H1", "N1");
            tytuly = Komunikaty(() => new CLDokumentyDostawcy(false).PobierzFaktury());
            Assert.Equal(new[] { komunikaty.ZwrocTekst(115), komunikaty.ZwrocTekst(113) }, tytuly);
        }
        [Fact]
        public void Zamowienie_EksportDoPlikuJakoWyslane()
        {
            CLArtykul a = Artykul(), b = Artykul();
            CLZamowienie zam = Zamowienie(a, b);
            CLPozycjaZamowienia pb = zam.PozycjeZamowienia[1];
            // b is saved as not offered, so only a is exported.
            pb.Status = CLPozycjaZamowienia.STATUS.brak_w_ofercie;
            pb.AktualizujStatusPozycji(mag);
            CLZamowienie.UstawOtwarteZamowienie(dostawca, zam.Zam_id);
            // File in the temp folder, named after the marker.
            string plik = System.IO.Path.Combine(System.IO.Path.GetTempPath(), znacznik + ".csv");
            try
            {
                // The Okna.Obsluz handler fills the save dialog. The file-name box is found by its
                // default text, the order number with '/' replaced by '_'.
                Okna.NaWatkuSTA(() =>
                {
                    // The save dialog gets the path and its Save button.
                    using (Okna.Obsluz(f =>
                    {
                        var kontrolki = f.Controls.Cast<System.Windows.Forms.Control>().ToList();
                        kontrolki.OfType<System.Windows.Forms.ComboBox>().Single(c => c.Text == zam.Numer.Replace('/', '_')).Text = plik;
                        kontrolki.OfType<System.Windows.Forms.Button>().Single(x => x.Text == "Save").PerformClick();
                    }))
                        zam.Eksportuj(true);
                });
                // Read back with Encoding.Default.
                string[] linie = System.IO.File.ReadAllLines(plik, System.Text.Encoding.Default);
                // The file opens with the order number line, an empty line, and the buyer and
                // branch headings.
                Assert.Equal(new[] { "Numer zamówienia:" + zam.Numer, "", "Nabywca", "Filia" }, linie.Take(4));
                Assert.Contains("Dostawca " + znacznik, linie);
                // Only the line not yet ordered is sent, and it counts as ordered.
                Assert.Equal("1;" + a.Prefiks + ";" + a.Indeks + ";D-" + a.Indeks + ";5;" + a.Nazwa + ";uwagi", linie.Last());
                // a now counts as ordered, 5 at 10, while b keeps status 2. The order is exported
                // and the open slot is cleared.
                Assert.Equal(new[] { "0|5|10", "2|0|0" }, Pozycje(zam.Zam_id).Select(p => (int)p.Status + "|" + p.IloscZamowiona + "|" + p.CenaZakupu));
                Assert.Equal(CLZamowienie.STATUS.wyeksportowane, Wczytane(zam.Zam_id).StatusZamowienia);
                Assert.Null(CLZamowienie.ZwrocOtwarteZamowienie(dostawca));
            }
            finally
            {
                // Runs even if an assertion failed, so the temp file never stays behind.
                System.IO.File.Delete(plik);
            }
        }
    }
}
