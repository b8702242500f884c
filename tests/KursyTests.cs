/*
 * Exercises the exchange-rate tables kept through CLKursy. Each test makes a fresh currency with
 * NowaWaluta, saves tables under a kind letter and puts rates in them. It then reads them back
 * through KursNBP, KursDetaliczny, KursExportowy and KursSpecjalny to see which table a date
 * resolves to. The NBP test points CLOgolne.AdresKursowNBP at a local SerwerHttp serving a file
 * list and one XML table, and restores the address in finally. The last test saves the static
 * TabelaId/TabelaNumer fields and clears the cached instances with SlownikiTests.Zeruj before and
 * after, so no cache crosses between tests.
 */
using System;
using System.Data;
using System.Text;
using SelroTro.Ogolne;
using SelroTro.ObiektyDanych;
using SelroTro.Zwrotnica;
using Xunit;

namespace SelroTro.Tests
{
    public class KursyTests
    {
        /// <summary>
        /// Saves a currency with a random five-character suffix, so each call gets a new record
        /// even in a shared database. It then reloads the Waluty cache so that KursNBP and
        /// ZwrocNazwyWalut see it, and returns the number ZapiszWalute gave.
        /// </summary>
        private static int NowaWaluta()
        {
            int nr = new ZWSlowniki().ZapiszWalute("K" + Guid.NewGuid().ToString("N").Substring(0, 5), "P", true, false);
            Waluty.OdswiezWaluty();
            return nr;
        }

        [Fact]
        public void TabelaKursowNBP_ZapisEdycjaUsuniecie_KursWedlugDaty()
        {
            var kursy = new CLKursy();
            int waluta = NowaWaluta();
            DateTime dzien = new DateTime(1991, 3, 15);
            // The currency number makes the table number unique per run; its leading 123 is what
            // NumerLiczTab later yields.
            string numer = "123/A/NBP/" + waluta;
            int id = kursy.ZapiszEdytujTabeleKursow('K', numer, dzien, dzien);
            Assert.True(kursy.EdytujKurs(id, waluta, 4.1234m));
            // A currency without a rate in the table gets 1.
            int bezKursu = NowaWaluta();

            // Three days after the table's date still resolves to it, while the day before
            // resolves to a different table.
            var nbp = new KursNBP(dzien.AddDays(3));
            Assert.Equal(new object[] { id, numer, 4.1234m, 1m }, new object[] { nbp.TabelaId, nbp.TabelaNumer, nbp.SlownikKursyNBP[waluta], nbp.SlownikKursyNBP[bezKursu] });
            Assert.NotEqual(id, new KursNBP(dzien.AddDays(-1)).TabelaId);
            // A row of id, number and two dates as ticks, with kind 'K', gives 123, the numeric
            // part that leads "123/A/NBP/…".
            Assert.Equal(123, new CLTabelaKursow(new[] { id.ToString(), numer, dzien.Ticks.ToString(), dzien.Ticks.ToString() }, 'K').NumerLiczTab);

            // Saved again under its number, the table moves to the new date.
            Assert.Equal(id, kursy.ZapiszEdytujTabeleKursow('K', numer, dzien.AddDays(10), dzien.AddDays(10)));
            // After the move the old date no longer finds the table and the new date does.
            Assert.NotEqual(id, new KursNBP(dzien.AddDays(3)).TabelaId);
            Assert.Equal(id, new KursNBP(dzien.AddDays(10)).TabelaId);

            // Once deleted, the table is no longer what its date resolves to.
            Assert.True(kursy.UsunTabKursow(id));
            Assert.NotEqual(id, new KursNBP(dzien.AddDays(10)).TabelaId);
        }

        [Fact]
        public void KursyNbp_PobraneZWykazuITabeliNbp_ZapisaneWedlugSymboluWaluty()
        {
            int waluta = NowaWaluta();
            string adres = CLOgolne.AdresKursowNBP;
            using (var serwer = new SerwerHttp())
            {
                try
                {
                    // AdresKursowNBP is static, so the finally block puts the original back even
                    // when an assertion fails.
                    CLOgolne.AdresKursowNBP = serwer.Adres + "kursy/xml/";
                    // The list names files by kind letter, number and date; only the 'a' table of the day is taken.
                    serwer.Pliki["/kursy/xml/dir_A.txt"] = Encoding.ASCII.GetBytes("a028z930209\r\nc029z930210\r\na029z930210\r\n");
                    // The table's kod_waluty is this currency's name from Waluty, so its rate is
                    // stored against this currency; the rate is written with a comma and a
                    // przelicznik of 100.
                    serwer.Pliki["/kursy/xml/a029z930210.xml"] = Encoding.UTF8.GetBytes("<?xml version=\"1.0\"?><tabela_kursow typ=\"A\"><numer_tabeli>029/A/NBP/" + waluta
                        + "</numer_tabeli><data_notowania>1993-02-10</data_notowania><data_publikacji>1993-02-10</data_publikacji><pozycja><nazwa_waluty>w</nazwa_waluty>"
                        + "<przelicznik>100</przelicznik><kod_waluty>" + Waluty.ZwrocNazwyWalut()[waluta] + "</kod_waluty><kurs_sredni>4,1234</kurs_sredni></pozycja></tabela_kursow>");
                    var kursy = new CLKursy();
                    // The list has no file for the 11th, so the returned DataSet has no tables.
                    Assert.Equal(0, kursy.PobierzKursyNBP(new DateTime(1993, 2, 11)).Tables.Count);

                    // A time of 15:30 on the 10th still picks a029z930210, the 'a' line of that
                    // day.
                    kursy.ZapiszKursyNbp(kursy.PobierzKursyNBP(new DateTime(1993, 2, 10, 15, 30, 0)));
                    var nbp = new KursNBP(new DateTime(1993, 2, 10));
                    // The table is deleted right after loading so later runs do not find it; nbp
                    // keeps the values it already read.
                    kursy.UsunTabKursow(nbp.TabelaId);
                    // 4.1234 per 100 units is stored as 0.041234 per unit.
                    Assert.Equal(new object[] { "029/A/NBP/" + waluta, 0.041234m }, new object[] { nbp.TabelaNumer, nbp.SlownikKursyNBP[waluta] });
                    // The last request made was for the 'a' file of the day, not the 'c' file
                    // listed for that day.
                    Assert.Equal("/kursy/xml/a029z930210.xml", serwer.OstatniaSciezka);
                }
                finally
                {
                    CLOgolne.AdresKursowNBP = adres;
                }
            }
        }

        [Fact]
        public void KursyDetaliczneEksportoweSpecjalne()
        {
            var kursy = new CLKursy();
            int waluta = NowaWaluta();
            // E and S tables are dated today so they are the current ones; the two D tables lie
            // ten days apart.
            DateTime dzis = DateTime.Now.Date, dawniej = new DateTime(1992, 6, 1);
            int det = kursy.ZapiszEdytujTabeleKursow('D', "D/" + waluta, dawniej, dawniej);
            int det2 = kursy.ZapiszEdytujTabeleKursow('D', "D2/" + waluta, dawniej.AddDays(10), dawniej.AddDays(10));
            int exp = kursy.ZapiszEdytujTabeleKursow('E', "E/" + waluta, dzis, dzis);
            int spec = kursy.ZapiszEdytujTabeleKursow('S', "S/" + waluta, dzis, dzis);
            kursy.EdytujKurs(det, waluta, 4.5m);
            kursy.EdytujKurs(det2, waluta, 4.6m);
            kursy.EdytujKurs(exp, waluta, 4.4m);
            kursy.EdytujKurs(spec, waluta, 4.2m);
            // Copies the static table fields of the three rate classes; the finally block writes
            // them back after the cleanup.
            var stare = (KursDetaliczny.TabelaId, KursDetaliczny.TabelaNumer, KursExportowy.TabelaId, KursExportowy.TabelaNumer, KursSpecjalny.TabelaId, KursSpecjalny.TabelaNumer);
            try
            {
                // Clears the cached instance so the first lookup reads the database rather than a
                // cache left by another test.
                SlownikiTests.Zeruj(typeof(KursDetaliczny), "pojedynczy");
                // A day after det resolves to det (4.5); eleven days after, to det2 (4.6).
                Assert.Equal(4.5m, KursDetaliczny.ZwrocKursyDetaliczne(dawniej.AddDays(1))[waluta]);
                Assert.Equal(det, KursDetaliczny.TabelaId);
                // Another date gets its own rates, and today's rates are not those of a date asked before.
                Assert.Equal(4.6m, KursDetaliczny.ZwrocKursyDetaliczne(dawniej.AddDays(11))[waluta]);
                // With no date the rates are today's, and a forced reload returns the same value.
                decimal dzisiaj = KursDetaliczny.ZwrocKursyDetaliczne()[waluta];
                Assert.Equal(KursDetaliczny.OdswiezKursyDetaliczne()[waluta], dzisiaj);
                Assert.Equal(4.4m, KursExportowy.OdswiezKursyExportowe()[waluta]);
                Assert.Equal("E/" + waluta, KursExportowy.TabelaNumer);
                Assert.Equal(4.2m, KursSpecjalny.OdswiezKursySpecjalne()[waluta]);
                Assert.Equal(spec, KursSpecjalny.TabelaId);
            }
            finally
            {
                // Deletes all four tables, then clears each cache so no instance still holds their
                // rates.
                foreach (int id in new[] { det, det2, exp, spec })
                    kursy.UsunTabKursow(id);
                foreach (Type klasa in new[] { typeof(KursDetaliczny), typeof(KursExportowy), typeof(KursSpecjalny) })
                    SlownikiTests.Zeruj(klasa, "pojedynczy");
                (KursDetaliczny.TabelaId, KursDetaliczny.TabelaNumer, KursExportowy.TabelaId, KursExportowy.TabelaNumer, KursSpecjalny.TabelaId, KursSpecjalny.TabelaNumer) = stare;
            }
        }
    }
}
