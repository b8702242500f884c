using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using SelroTro.ObiektyDanych;
using SelroTro.Ogolne;
using SelroTro.Zwrotnica;
using Xunit;

namespace SelroTro.Tests
{
    /// <summary>
    /// The Xpertis export and settlement import and the RAKS export, over sales documents issued
    /// through CLDokumentSp in a branch of their own, with the export folder pointed at a
    /// temporary one. File names, line layouts and codes are hidden strings: the tests count
    /// what the code wrote from their documents.
    /// </summary>
    [Collection("StanGlobalny")]
    public class EksportXpertisRaksTests : IDisposable
    {
        private readonly string znacznik = "X" + Guid.NewGuid().ToString("N").Substring(0, 8);
        private readonly string baza = Path.Combine(Path.GetTempPath(), "selrotro-xr-" + Guid.NewGuid().ToString("N"));
        private readonly string katalog, poprzedniKatalog = CLOgolne.SciezkaImportEksport;
        private readonly User poprzedni = User.CurrentUser;
        private readonly CLKursy kursy = new CLKursy();
        private readonly int waluta, tabela, kontrahent, vat, jm, przelew, filia;

        public EksportXpertisRaksTests()
        {
            katalog = Path.Combine(baza, "ie");
            Directory.CreateDirectory(katalog);
            CLOgolne.SciezkaImportEksport = katalog + Path.DirectorySeparatorChar;
            User.CurrentUser = new User { Uzyt_id = 909, NazwiskoImie = "Ksiegowy Jan", Admin = true };
            var zw = new ZWSlowniki();
            waluta = zw.ZapiszWalute(znacznik.Substring(0, 4), "P", true, false);
            vat = zw.ZapiszStawkeVat("A" + znacznik, 23m, false, 0);
            jm = zw.ZapiszJednostkeMiary("szt" + znacznik, false, 0, true);
            Waluty.OdswiezWaluty();
            JednostkiMiary.OdswiezJednMiar();
            tabela = kursy.ZapiszEdytujTabeleKursow('K', "NBP/" + znacznik, DateTime.Now.Date, DateTime.Now.Date);
            kursy.EdytujKurs(tabela, waluta, 2m);
            var k = new CLKontrahent { Nazwa = "Firma " + znacznik, Skrot = znacznik, Nipx = "1234563218", Fiks = znacznik, Kod = "00-950", Miejscowosc = "Warszawa",
                Rabaty = new Dictionary<int, CLRabat>() };
            Assert.Equal('s', k.ZapiszKontrahenta(out kontrahent));
            new ZWKontrahent().ZaladujSlownikSposobPlatnosci();
            przelew = 200000 + MagazynDanych.NastepnyId("SPOSOBY_PLATNOSCI");
            lock (MagazynDanych.Blokada)
                MagazynDanych.Tabela("SPOSOBY_PLATNOSCI").Rows.Add(przelew, "Prz" + znacznik, "N", 14, "N", "N", "N", "T", "T", "N", "N", "T", "T", "T");
            SposobPlatnosci.Odswiez();
            Assert.Equal('s', new CLFilia(0, "Filia", znacznik, "Prosta 1", "00-001", "Warszawa", "N", "", 0, "", "f@x.pl", 0, "", "", "", "", "", "N", "", "Punkt", 'N').ZapiszFilie());
            filia = CLListaFilii.ZwrocSlownikIdFilia(true).Values.Single(f => f.Skrot == znacznik).FiliaId;
        }

        public void Dispose()
        {
            kursy.UsunTabKursow(tabela);
            CLOgolne.SciezkaImportEksport = poprzedniKatalog;
            User.CurrentUser = poprzedni;
            Directory.Delete(baza, true);
        }

        /// <summary>
        /// An invoice issued on the day, its items at 10.00 net each (quantities given), rate 2.
        /// </summary>
        private CLDokumentSp Faktura(DateTime dzien, params decimal[] ilosci)
        {
            CLDokumentSp dok = CLDokumentSp.UtworzDokumentSpPrzygotowanie(CLJezykCorel.TytulDokumentu_FV, kontrahent, waluta, 0m, przelew, dzien.AddDays(14), "N",
                "Uwagi " + znacznik, "T", -1, filia, new List<int>(), dzien);
            foreach (decimal ilosc in ilosci)
                ZWPozycje.DodajPozycjeSp(dok.DokId, 1, "PR", "IX" + znacznik, "Artykul", ilosc, 10m, vat, jm, 0m);
            Assert.True(dok.WystawDokumentSp(false, "", false, dzien, filia));
            return dok;
        }

        private static int dni = new Random().Next(3000);

        /// <summary>
        /// A day of the test's own, two after the last one given, so no test's two-day range holds another's invoices.
        /// </summary>
        private static DateTime NowyDzien() => new DateTime(2045, 1, 1).AddDays(dni += 2);

        private string Plik(int token) => Path.Combine(katalog, MessageCatalog.mx(token));

        /// <summary>
        /// Exports the sales of the days; gives the line counts of the header, item and settlement files.
        /// </summary>
        private int[] EksportXpertis(DateTime od, DateTime @do)
        {
            Assert.Equal(MessageCatalog.mx(-967937085), new CLEksportXpertis().Eksportuj(od.AddHours(15), @do.AddHours(1), false, true, false, false));
            return new[] { -967937662, -967937537, -967937555 }.Select(t => File.ReadAllLines(Plik(t)).Length).ToArray();
        }

        [Fact]
        public void Xpertis_FakturyDniZakresu_NaglowkiIPozycje()
        {
            DateTime dzien = NowyDzien();
            Faktura(dzien, 2m, 3m);
            Faktura(dzien.AddDays(1), 1m);
            // Both days of the range, whatever the hours: one header per invoice, one line per item.
            Assert.Equal(new[] { 2, 3, 0 }, EksportXpertis(dzien, dzien.AddDays(1)));
            Assert.All(File.ReadAllLines(Plik(-967937537)), l => Assert.Equal(MessageCatalog.mx(-967937313), l));
            Assert.Equal(new[] { 1, 2, 0 }, EksportXpertis(dzien, dzien));
        }

        [Fact]
        public void Xpertis_KorektaZbiorcza_JedenNaglowekMimoDwochFaktur()
        {
            DateTime dzien = NowyDzien();
            CLDokumentSp f1 = Faktura(dzien, 2m), f2 = Faktura(dzien, 4m);
            int[] przed = EksportXpertis(DateTime.Today, DateTime.Today);
            // A collective correction (KI) of both invoices, and a plain one of the first.
            foreach (string rodzaj in new[] { CLJezykCorel.TytulDokumentu_KI, CLJezykCorel.TytulDokumentu_FVK })
            {
                CLDokumentSp k = CLDokumentSp.UtworzDokumentKorektaPrzygot(rodzaj, f1.DokId, kontrahent, waluta, 2m, tabela, "", "N", -1, 1, 0m, przelew,
                    DateTime.Today, "Zwrot", new List<int>(), "", "", DateTime.Today);
                foreach (CLDokumentSp f in rodzaj == CLJezykCorel.TytulDokumentu_KI ? new[] { f1, f2 } : new[] { f1 })
                {
                    CLPozycja poz = CLPozycja.ZaladujPozycje((int)ZWPozycje.PozycjeSp.Select("POZ_KORYG_ID IS NULL AND DOKSP_ID = " + f.DokId).Single()["POZid"]);
                    Assert.NotEqual(string.Empty, poz.UtworzPozycjeKorekty(k.DokId, 1m, 10m, poz.Ilosc, 10m, 1m, false));
                }
                Assert.True(k.WystawKorekte());
            }
            // The KI comes on two rows (one per corrected invoice) but is written once.
            Assert.Equal(new[] { przed[0] + 2, przed[1] + 3, przed[2] }, EksportXpertis(DateTime.Today, DateTime.Today));
        }

        [Fact]
        public void XpertisImport_BledneLinie_ZgloszoneIPlikWArchiwum()
        {
            var import = new CLEksportXpertis();
            Assert.Equal(new[] { MessageCatalog.mx(-967933992) }, import.Importuj(false, znacznik));

            // A line whose amount is not a number, one whose date has not the file's form.
            string plik = Plik(-967933996);
            File.WriteAllLines(plik, new[] { "FV 1/2/2026;10;x;10;2026-01-05;PL0012345;S;1|2|3|4|5", "", "FV 2/2/2026;10;10;10;5.1.2026;PL0012345;S;1|2|3|4|5" });
            Assert.Equal(new[] { MessageCatalog.mx(-967934261), MessageCatalog.mx(-967934391) }, import.Importuj(false, znacznik));
            Assert.False(File.Exists(plik));
            Assert.True(File.Exists(katalog + MessageCatalog.mx(-967935367) + MessageCatalog.mx(-967933996)));
            string[] log = File.ReadAllLines(katalog + MessageCatalog.mx(-967935471) + MessageCatalog.mx(-967933996) + MessageCatalog.mx(-967935483));
            Assert.Contains(MessageCatalog.mx(-967934195) + znacznik, log);
            Assert.Contains("FV 2/2/2026;10;10;10;5.1.2026;PL0012345;S;1|2|3|4|5" + MessageCatalog.mx(-967934268) + MessageCatalog.mx(-967934391), log);
            Assert.False(File.Exists(CLOgolne.SciezkaImportEksport + MessageCatalog.mx(-967935425)));

            // A short line ends the import; while another import holds the lock nothing is read.
            File.WriteAllLines(plik, new[] { "FV 3/2/2026;10" });
            Assert.Equal(new[] { MessageCatalog.mx(-967935308) }, import.Importuj(false, znacznik));
            File.WriteAllLines(plik, new[] { "FV 3/2/2026;10" });
            File.WriteAllText(CLOgolne.SciezkaImportEksport + MessageCatalog.mx(-967935425), "PC" + znacznik + "\n");
            Assert.Equal(new[] { MessageCatalog.mx(-967933981) + "PC" + znacznik }, import.Importuj(false, znacznik));
            Assert.True(File.Exists(plik));
        }

        [Fact]
        public void Raks_DokumentyDochodzaDoSkladaniaPliku()
        {
            DateTime dzien = NowyDzien();
            Faktura(dzien, 2m, 3m);
            Exception blad = null;
            Okna.NaWatkuSTA(() =>
            {
                try { new CLEksportRaks().Eksportuj(dzien, dzien); }
                catch (Exception e) { blad = e; }
                finally { Application.OpenForms.Cast<Form>().ToList().ForEach(f => f.Close()); }
            });
            // The invoice, its lines (worked out by CLObliczenia), articles and customer are read;
            // the file's wrapper is made of hidden strings, so the joined text is no XML: no file.
            Assert.True(blad is XmlException, blad?.ToString());
            Assert.Empty(Directory.GetFiles(katalog));
        }
    }
}
