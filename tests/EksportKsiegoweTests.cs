/*
 * Tests the accounting exports. The document formatters build tab-separated header lines and
 * attribute-style position lines from number patterns. MazoviaEncoding converts between text and
 * bytes, and a CDN list writes CSV. Full exporter runs cover CLEksportComarchOPTIMAV3,
 * CLEksportComarchOPTIMA, the Aktyw exporter and two CDN classes, all over records saved through
 * the application's own classes. The constructor points CLOgolne.SciezkaImportEksport at a fresh
 * temporary folder and sets User.CurrentUser. Dispose restores both and WalutaDomyslna, which Dane
 * changes, then deletes the folder. A random marker and random far-off days keep one run's records
 * apart from others in the shared data store.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using SelroTro.ObiektyDanych;
using SelroTro.ObiektyDanych.EksportComarchOptima;
using SelroTro.ObiektyDanych.EksportComarchOptima.CDN;
using SelroTro.Ogolne;
using SelroTro.Zwrotnica;
using Xunit;

namespace SelroTro.Tests
{
    /// <summary>
    /// Exports to accounting programs: the line formatters, the Mazovia CSV, the Optima date-range
    /// check and the Aktyw contractors file, with the export folder pointed at a temporary one.
    /// </summary>
    [Collection("StanGlobalny")]
    public class EksportKsiegoweTests : IDisposable
    {
        /// <summary>
        /// The marker is "E" plus eight hex digits; it goes into names, short names and numbers so
        /// each test can pick out its own records.
        /// </summary>
        private readonly string znacznik = "E" + Guid.NewGuid().ToString("N").Substring(0, 8);
        private readonly string katalog = Path.Combine(Path.GetTempPath(), "selrotro-ek-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Field initializers run before the constructor body, so these capture the global values
        /// before the constructor replaces them, for Dispose to put back.
        /// </summary>
        private readonly string poprzedniKatalog = CLOgolne.SciezkaImportEksport;
        private readonly User poprzedni = User.CurrentUser;
        private readonly int poprzedniaWaluta = CLOgolne.WalutaDomyslna;
        /// <summary>
        /// In the header fields these dates appear as 20260309, 20260308 and 20260323.
        /// </summary>
        private static readonly DateTime Wystawienie = new DateTime(2026, 3, 9), Transakcja = new DateTime(2026, 3, 8), Termin = new DateTime(2026, 3, 23);

        public EksportKsiegoweTests()
        {
            Directory.CreateDirectory(katalog);
            CLOgolne.SciezkaImportEksport = katalog + Path.DirectorySeparatorChar;
            // User id 908 reappears later as the KP's user and in the exported cash line.
            User.CurrentUser = new User { Uzyt_id = 908, NazwiskoImie = "Eksportowy Jan" };
        }

        public void Dispose()
        {
            CLOgolne.SciezkaImportEksport = poprzedniKatalog;
            User.CurrentUser = poprzedni;
            CLOgolne.WalutaDomyslna = poprzedniaWaluta;
            Directory.Delete(katalog, true);
        }

        /// <summary>
        /// Fiks "42" comes out as the five-digit "00042" in headers, and Netto 100 plus Vat 23
        /// gives the 123.00 gross.
        /// </summary>
        private static T Dokument<T>(string numer, string rodzajKontr = null) where T : CLEksportDokument, new()
        {
            return new T
            {
                Numer = numer, DataWystawienia = Wystawienie, DataTransakcji = Transakcja, TerminPlatnosci = Termin, Fiks = "42",
                SposobPlatnosci = "Przelew", Nip = "1234563218", NazwaKontrahenta = "Firma", Kurs = 1m, Netto = 100m, Vat = 23m,
                KontrRodzaj = rodzajKontr
            };
        }

        /// <summary>
        /// Header fields in order: type, number, transaction date, issue date, padded customer
        /// code, the kind code, gross with two decimals, payment term, "0", "PLN", "1", payment
        /// method, then the type-specific rest.
        /// </summary>
        private static string Naglowek(string typ, string numer, string kod, decimal wartosc, string reszta)
        {
            return string.Join("\t", typ, numer, "20260308", "20260309", "00042", kod, wartosc.ToString("0.00", CultureInfo.InvariantCulture),
                "20260323", "0", "PLN", "1", "Przelew", reszta);
        }

        [Fact]
        public void Formatery_NaglowkiIPozycjeDokumentow()
        {
            var fv = Dokument<CLEksportFaktura>("0012/AB/FS/2026", "Odbiorca_dostawca");
            fv.Pozycje.Add(fv.NowaPozycja(10m, 3m, "23", 1m));
            fv.Pozycje.Add(fv.NowaPozycja(2.5m, 4m, "8", 1m));
            fv.Pozycje.Add(fv.NowaPozycja(5m, 2m, "23", 1m));
            // 0012/AB/FS/2026 is written short as FVS/12/AB/26: leading zeros are dropped and the
            // year is cut to two digits.
            Assert.Equal(Naglowek("S", "FVS/12/AB/26", "2", 123m, "1234563218\tFirma"), fv.ZwrocLinieNaglowka());
            // One line per VAT rate: net 30 + 10 at 23 %, net 10 at 8 %.
            string[] pozycje = fv.zwrocLiniePozycji();
            Assert.Equal(2, pozycje.Length);
            Assert.Contains("numer=\"FVS/12/AB/26\"", pozycje[0]);
            // The rate text "23" is written as 23.00 in cena_n.
            Assert.Contains("cena_n=\"23.00\"", pozycje[0]);
            Assert.Contains("netto_PLN=\"40.00\" vat_PLN=\"9.20\" wartosc_brutto_PLN=\"49.20\"", pozycje[0]);
            Assert.Contains("netto_PLN=\"10.00\" vat_PLN=\"0.80\" wartosc_brutto_PLN=\"10.80\"", pozycje[1]);
            // The long form only drops leading zeros and keeps the full year.
            Assert.Equal("7/AB/FS/2026", fv.ZwrocDlugiNumer("0007/AB/FS/2026"));
            // In a foreign currency the PLN amounts are converted at the rate; the VAT rate is written with a dot in any culture.
            var kultura = System.Threading.Thread.CurrentThread.CurrentCulture;
            // pl-PL uses a comma decimal separator, so this shows the output does not follow
            // thread culture; the old culture is restored in finally because it stays on the
            // thread.
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("pl-PL");
            try
            {
                var wal = Dokument<CLEksportFaktura>("0013/AB/FS/2026");
                wal.Kurs = 4m;
                // Traced: 10 x 1 at rate 4 gives 40.00 PLN net, and 23 % of that is 9.20.
                wal.Pozycje.Add(wal.NowaPozycja(10m, 1m, "23", 4m));
                Assert.Contains("cena_n=\"23.00\" cena_b=\"0.00\" pozycja_rejestru_vat_sprzedaz=\"23.00\" netto_PLN=\"40.00\" vat_PLN=\"9.20\" wartosc_brutto_PLN=\"49.20\"", wal.zwrocLiniePozycji().Single());
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = kultura;
            }

            var kor = Dokument<CLEksportKorekta>("3/AB/FS-KOR/2026");
            kor.NumerKorygowanej = "0012/AB/FS/2026";
            // A correction number gets the FKI prefix and an empty segment, giving FKI//3/AB/26.
            // Its header rest starts with the corrected invoice's short number.
            Assert.Equal(Naglowek("FVK", "FKI//3/AB/26", "9", 123m, "FVS/12/AB/26\t1234563218\tFirma"), kor.ZwrocLinieNaglowka());
            Assert.Equal("3/AB/FS-KOR/2026", kor.ZwrocDlugiNumer("0003/AB/FS-KOR/2026"));

            var zakup = Dokument<CLEksportDokumentZakupu>("15/KR/2026");
            zakup.NrFaktDostawcy = "FD/" + 77;
            // Only the end of the purchase number is fixed here; the expected header reuses
            // whatever ZwrocNumer returns.
            Assert.EndsWith("/15/KR/26", zakup.ZwrocNumer());
            // The purchase header's rest is the supplier invoice number and NIP, without the
            // contractor name that sales headers carry.
            Assert.Equal(Naglowek("S", zakup.ZwrocNumer(), "2", 123m, "FD/77\t1234563218"), zakup.ZwrocLinieNaglowka());
            // A customer without a code gets the five-digit field "00000".
            zakup.Fiks = "";
            Assert.Equal("00000", zakup.ZwrocLinieNaglowka().Split('\t')[4]);
            var zwrot = Dokument<CLEksportDokumentZwrotuZakupu>("4/KR/MZ-2026/9");
            zwrot.NrFaktDostawcy = "FD/78";
            // A purchase return writes its gross negated as -123.00, and its number 4/KR/MZ-2026/9
            // comes out ending in /4/MAG/KR/26.
            Assert.Equal(Naglowek("S", zwrot.ZwrocNumer(), "2", -123m, "FD/78\t1234563218"), zwrot.ZwrocLinieNaglowka());
            Assert.EndsWith("/4/MAG/KR/26", zwrot.ZwrocNumer());
            zwrot.Pozycje.Add(zwrot.NowaPozycja(10m, 2m, "23", 1m));
            // Return positions are negated as well: 10 x 2 = 20 net and 4.60 VAT at 23 %, both
            // written with a minus.
            Assert.Contains("netto_PLN=\"-20.00\" vat_PLN=\"-4.60\"", zwrot.zwrocLiniePozycji().Single());

            // Receipts of one day go into one document: the first header carries both, the next is empty.
            DateTime dzien = new DateTime(2040, 1, 1).AddDays(new Random().Next(3000));
            var par1 = new CLEksportParagon { Numer = "DW_ODPL " + znacznik, DataWystawienia = dzien, DataTransakcji = dzien, SposobPlatnosci = "Gotowka", NettoPLN = 10m, Vat = 2.3m };
            var par2 = new CLEksportParagon { Numer = "WZ_PARAG " + znacznik, DataWystawienia = dzien, DataTransakcji = dzien, SposobPlatnosci = "Gotowka", NettoPLN = 20m, Vat = 4.6m };
            par1.Pozycje.Add(par1.NowaPozycja(10m, 1m, "23", 1m));
            par2.Pozycje.Add(par2.NowaPozycja(20m, 1m, "23", 1m));
            par1.ScalParagony();
            par2.ScalParagony();
            string numer = "O_" + dzien.ToString("yyyyMMdd");
            string[] pola = par1.ZwrocLinieNaglowka().Split('\t');
            // The merged header is type RW, numbered O_ plus the day as yyyyMMdd. Its gross is
            // 36.90, which is net 10 + 20 plus VAT 2.3 + 4.6.
            Assert.Equal(new[] { "RW", numer, "36.90" }, new[] { pola[0], pola[1], pola[6] });
            Assert.Equal(string.Empty, par2.ZwrocLinieNaglowka());
            // The merged position line, net 30.00, is returned by the second receipt.
            Assert.Contains("netto_PLN=\"30.00\"", par2.zwrocLiniePozycji().Single());
            // The merged positions are written once, like the header.
            Assert.Empty(par1.zwrocLiniePozycji());
            var zw1 = new CLEksportParagonZwrot { Numer = "DW_ZWRP " + znacznik, DataWystawienia = dzien, DataTransakcji = dzien, NettoPLN = 10m, Vat = 2.3m };
            var zw2 = new CLEksportParagonZwrot { Numer = "DW_ZWRP " + znacznik, DataWystawienia = dzien, DataTransakcji = dzien, NettoPLN = 20m, Vat = 4.6m };
            zw1.Pozycje.Add(zw1.NowaPozycja(10m, 1m, "23", 1m));
            zw2.Pozycje.Add(zw2.NowaPozycja(20m, 1m, "23", 1m));
            zw1.ScalParagony();
            zw2.ScalParagony();
            // For receipt returns the merged line comes from the first return, and the second
            // returns none.
            Assert.Contains("netto_PLN=\"30.00\"", zw1.zwrocLiniePozycji().Single());
            Assert.Empty(zw2.zwrocLiniePozycji());

            var rk = new CLEksportRaportKasowy { Numer = "WDG: 0012 (Kasa glowna)", DataOtwarcia = Transakcja, DataZamkniecia = Wystawienie };
            // A new cash report's Rodzaj is PL.Otwarcie. The header then starts with OTWARCIE,
            // followed by the number built with Format.Arkusz from 12 (the "0012" of the text) and
            // the open and close dates in Format.Data, all separated by ';'.
            Assert.Equal(PL.Otwarcie, rk.Rodzaj);
            Assert.Equal("OTWARCIE;\"" + string.Format(SelroTro.ObiektyDanych.Format.Arkusz, 12, "") + "\";" + Transakcja.ToString(SelroTro.ObiektyDanych.Format.Data) + ";" + Wystawienie.ToString(SelroTro.ObiektyDanych.Format.Data), rk.ZwrocLinieNaglowka());
            rk.Numer = "WDG: 7 KP";
            // The short "WDG: 7 KP" form is numbered with Format.ArkuszStary instead.
            Assert.Equal(string.Format(SelroTro.ObiektyDanych.Format.ArkuszStary, 7, ""), rk.ZwrocNumer());
            Assert.Empty(rk.zwrocLiniePozycji());
        }

        [Fact]
        public void Formatery_NumerBezWzorca_CLEksportException()
        {
            string zly = "X-" + znacznik;
            foreach (CLEksportDokument dok in new CLEksportDokument[] { new CLEksportFaktura(), new CLEksportKorekta(), new CLEksportParagon(),
                new CLEksportParagonZwrot(), new CLEksportDokumentZakupu(), new CLEksportDokumentZwrotuZakupu(), new CLEksportRaportKasowy() })
            {
                dok.Numer = zly;
                // Each of the seven formatter kinds rejects the number and names it in the
                // exception message.
                Assert.Contains(zly, Assert.Throws<CLEksportException>(() => dok.ZwrocNumer()).Message);
            }
            // A correction of an invoice whose number has no pattern; an invoice without a payment term.
            var kor = Dokument<CLEksportKorekta>("3/AB/FS-KOR/2026");
            kor.NumerKorygowanej = zly;
            Assert.Throws<CLEksportException>(() => kor.ZwrocLinieNaglowka());
            var fv = Dokument<CLEksportFaktura>("12/AB/FS/2026");
            fv.TerminPlatnosci = null;
            // The missing-term message names the invoice number.
            Assert.Contains(fv.Numer, Assert.Throws<CLEksportException>(() => fv.ZwrocLinieNaglowka()).Message);
            // ZwrocDlugiNumer throws for a number that contains /FS/ but fails the pattern, and
            // returns null for one with no slashes at all.
            Assert.Throws<CLEksportException>(() => fv.ZwrocDlugiNumer("x/FS/" + znacznik));
            Assert.Null(fv.ZwrocDlugiNumer(znacznik));
            // A cash-report line of a kind that has no number class.
            var e = Assert.Throws<CLEksportException>(() => new CLEksportRaportKasowyPozycja(5m, "7", zly, "CENNIK_II", "", "", "", Wystawienie));
            // The message is CLEksportImportApp.ZleOkreslenieDokumentuRK formatted with the
            // offending number.
            Assert.Equal(string.Format(CLEksportImportApp.ZleOkreslenieDokumentuRK, zly), e.Message);
        }

        [Fact]
        public void Mazovia_PolskieLiteryNaBajtachStrony()
        {
            string tekst = "Zażółć gęślą jaźń ĄĆĘŁŃÓŚŹŻ";
            byte[] bajty = MazoviaEncoding.Konwertuj(tekst);
            // Each character becomes exactly one byte, so the lengths match.
            Assert.Equal(tekst.Length, bajty.Length);
            Assert.Equal(new byte[] { 0x5A, 0x61, 0xA7, 0xA2, 0x92, 0x8D }, bajty.Take(6).ToArray());
            // Skip(18) passes the three words and their spaces, leaving the nine capital letters.
            Assert.Equal(new byte[] { 0x8F, 0x95, 0x90, 0x9C, 0xA5, 0xA3, 0x98, 0xA0, 0xA1 }, bajty.Skip(18).ToArray());
            // MazoviaEncoding790 decodes the bytes back to the same text.
            Assert.Equal(tekst, new MazoviaEncoding790().GetString(bajty));
            // A character outside the code page becomes a single '?' byte.
            Assert.Equal(new byte[] { (byte)'?' }, MazoviaEncoding.Konwertuj("€"));
        }

        [Fact]
        public void ListaCDN_ZapisCSVWMazovii()
        {
            // As the CDN Klasyka export sets the CSV up: ',' separated, no header, texts quoted.
            CSVKonfiguracja.Separator = ',';
            CSVKonfiguracja.Ogranicznik = '"';
            CSVKonfiguracja.NumeryczneJakoTekst = false;
            CSVKonfiguracja.NiedozwoloneZnaki = new[] { ';', '"', ',' };
            CSVKonfiguracja.CzyNaglowek = false;
            // CSVKonfiguracja is static, so the decimal separator and the header flag are put back
            // in finally for later tests.
            CSVKonfiguracja.ZmienSeparatorDziesietny(".");
            var lista = new CDNKlasykaXXXXDoKhKasa_Pozycje();
            try
            {
                lista.Add(new CDNKlasykaXXXXDoKH_Pozycja { FLAGA = 2, DATA = 82000, KWOTA = 12.5m, WALUTA = "PLN", NRDOK = "KP/1", TYP = 3, KNAZWA = "Łódź, Żółta", OPIS = znacznik });
                lista.Add(new CDNKlasykaXXXXDoKH_Pozycja { KWOTA = -3m, NRDOK = "KW;2" });
                // The file is written through the given encoding into SciezkaImportEksport, which
                // the constructor pointed at katalog.
                lista.ZapiszCSVWybraneProp(new MazoviaEncoding790());
            }
            finally
            {
                CSVKonfiguracja.PrzywrocSeparatorDziesietny();
                CSVKonfiguracja.CzyNaglowek = true;
            }
            byte[] bajty = File.ReadAllBytes(Path.Combine(katalog, "CDNKhKasa_Pozycja.csv"));
            // A byte from the upper half of the code page shows the Polish letters went through
            // the given encoding.
            Assert.Contains((byte)0x9C, bajty);
            string[] linie = new MazoviaEncoding790().GetString(bajty).Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(2, linie.Length);
            // The record traced: numbers are unquoted with a '.' decimal. Unset numbers are 0 and
            // unset texts are "". The ',' in KNAZWA is replaced by '_' because it is in
            // NiedozwoloneZnaki. The line ends with a trailing separator.
            Assert.Equal("2,82000,12.5,0,\"PLN\",\"KP/1\",\"\",0,0,0,3,\"\",0,\"\",\"\",\"\",\"Łódź_ Żółta\",\"" + znacznik + "\",", linie[0]);
            // The second record sets only KWOTA and NRDOK; the ';' in "KW;2" is replaced by '_' in
            // the same way.
            Assert.StartsWith("0,0,-3,0,\"\",\"KW_2\",", linie[1]);
        }

        [Fact]
        public void OptimaV3IV2_OkresPonad31Dni_Odmowa()
        {
            // CLKomunikaty supplies text 115, which both exporters must show as the caption of the
            // window closed with OK.
            var komunikaty = new CLKomunikaty();
            Okna.NaWatkuSTA(() =>
            {
                using (var fmMain = new Form { Name = "FmMain", Text = "FmMain" })
                {
                    fmMain.Show();
                    // 1 January plus 32 days spans more than 31 days, so both the V3 and the V2
                    // class refuse the range.
                    DateTime od = new DateTime(2026, 1, 1);
                    string tytul3 = null, tytul2 = null;
                    using (Okna.Zamknij(DialogResult.OK, f => tytul3 = f.Text))
                        new CLEksportComarchOPTIMAV3().EksportOptima(od, od.AddDays(32), true, true, true, true, true, true, true, "Z", "D", false);
                    using (Okna.Zamknij(DialogResult.OK, f => tytul2 = f.Text))
                        new CLEksportComarchOPTIMA().EksportOptima(od, od.AddDays(32), true, true, true, true, true, true, true, "Z", "D", false);
                    Assert.Equal(new[] { komunikaty.ZwrocTekst(115), komunikaty.ZwrocTekst(115) }, new[] { tytul3, tytul2 });
                }
            });
            // Refused before any folder or file is made.
            Assert.Empty(Directory.GetFileSystemEntries(katalog));
        }

        [Fact]
        public void Aktyw_KontrahenciZapisaniPrzezCLKontrahent_WPlikuXml()
        {
            // The contractor is saved first so that the exports over yesterday and today include
            // it.
            int id = ZapiszKontrahenta();
            // The first run writes separate files, including Eksport_K.xml. The second run writes
            // everything into Eksport_KH.xml, so the two contractor counts can be compared.
            foreach (bool jedenPlik in new[] { false, true })
                Okna.NaWatkuSTA(() =>
                {
                    using (Okna.Zamknij(DialogResult.OK))
                        new SelroTro.ObiektyDanych.Aktyw.CLEksportComarchOPTIMA().EksportOptima(DateTime.Today.AddDays(-1), DateTime.Today, true, false, false, jedenPlik, "ZRD" + znacznik, "DOK");
                });

            // Registers not chosen: no register file; in one file the (empty) register sections come along.
            Assert.False(File.Exists(Path.Combine(katalog, "Eksport_HS.xml")));
            Assert.Equal(XDocument.Load(Path.Combine(katalog, "Eksport_K.xml")).Descendants("KONTRAHENT").Count(),
                XDocument.Load(Path.Combine(katalog, "Eksport_KH.xml")).Root.Element("KONTRAHENCI").Elements("KONTRAHENT").Count());
            XDocument xml = XDocument.Load(Path.Combine(katalog, "Eksport_K.xml"));
            Assert.Equal("ZRD" + znacznik, xml.Descendants("BAZA_ZRD_ID").First().Value);
            // The contractor is found by AKRONIM, which is the short name set to the marker.
            XElement kontrahent = xml.Descendants("KONTRAHENT").Single(x => x.Element("AKRONIM").Value == znacznik);
            // MAX_ZWLOKA carries the 14-day Termin_platnosci, and NIEAKTYWNY is "N" for an active
            // contractor.
            Assert.Equal(new[] { id.ToString(), "N", "14", "POL", id.ToString() },
                new[] { "ID_ZRODLA", "NIEAKTYWNY", "MAX_ZWLOKA", "KRAJ_ISO", "FORMA_PLATNOSCI_ID" }.Select(n => kontrahent.Element(n).Value));
            XElement adres = kontrahent.Elements("ADRESY").Single();
            Assert.Equal(new[] { "Polska", "łódzkie", "90-001", "Łódź", "Piotrkowska 1", "POL", "5260250274" },
                new[] { "KRAJ", "WOJEWODZTWO", "KOD_POCZTOWY", "MIASTO", "ULICA", "NIP_KRAJ", "NIP" }.Select(n => adres.Element(n).Value));
        }

        private int ZapiszKontrahenta()
        {
            var k = new CLKontrahent
            {
                Nazwa = "Firma " + znacznik, Skrot = znacznik, Nip = "5260250274", Kod = "90-001", Miejscowosc = "Łódź",
                Ulica_nr = "Piotrkowska 1", Wojewodztwo = "łódzkie", Panstwo = "Polska", Termin_platnosci = 14,
                Rabaty = new System.Collections.Generic.Dictionary<int, CLRabat>()
            };
            // ZapiszKontrahenta returns 's' on success and gives the new id through the out
            // argument.
            Assert.Equal('s', k.ZapiszKontrahenta(out int id));
            return id;
        }

        /// <summary>
        /// What Dane() stored, all on one day of its own: an invoice of two VAT rates (3 x 10.00 at
        /// 23 %, 2 x 12.50 at 8 %) paid by transfer in full, a supplier delivery (4 x 5.00 at 23 %),
        /// a KP of 40.00 in the branch's cash register; and an invoice of the next day.
        /// </summary>
        private sealed class Zapisane
        {
            /// <summary>
            /// Dzien is an even number of days after 1 January 2060, so Nastepna's day is an odd
            /// offset and never coincides with another run's Dzien.
            /// </summary>
            public DateTime Dzien;
            /// <summary>
            /// Ids of the saved contractor, branch, cash register and transfer payment method.
            /// </summary>
            public int Kontrahent, Filia, Kasa, Przelew;
            /// <summary>
            /// Six random capital letters that prefix this run's numberings and register names.
            /// </summary>
            public string Symbol;
            /// <summary>
            /// The day's invoice and the next day's one, reread after issue.
            /// </summary>
            public CLDokumentSp Faktura, Nastepna;
            public CLDokumentDostawy Dostawa;
            public CLDokumentKasowy Kp;
        }

        private Zapisane Dane()
        {
            // Random(20000) * 2 keeps the offset even, which keeps Dzien and the following day
            // apart from those of other runs.
            var z = new Zapisane { Dzien = new DateTime(2060, 1, 1).AddDays(new Random().Next(20000) * 2), Kontrahent = ZapiszKontrahenta() };
            var zw = new ZWSlowniki();
            // The currency code is the first four marker characters, and it shows up later in the
            // bank line. It becomes the default currency, which Dispose restores.
            int waluta = zw.ZapiszWalute(znacznik.Substring(0, 4), "P", true, false);
            int vat23 = zw.ZapiszStawkeVat("A" + znacznik, 23m, false, 0), vat8 = zw.ZapiszStawkeVat("B" + znacznik, 8m, false, 0);
            int jm = zw.ZapiszJednostkeMiary("szt" + znacznik, false, 0, true);
            // The currency, unit and VAT rate dictionaries are refreshed or reset so the exporters
            // see the records just added.
            Waluty.OdswiezWaluty();
            CLOgolne.WalutaDomyslna = waluta;
            JednostkiMiary.OdswiezJednMiar();
            SlownikiTests.Zeruj(typeof(StawkiVat), "_this");
            // A transfer: no cash, no cash register.
            new ZWKontrahent().ZaladujSlownikSposobPlatnosci();
            // The id is 200000 plus the store's next id, and the row is added under
            // MagazynDanych.Blokada. SposobPlatnosci.Odswiez then reloads the methods.
            z.Przelew = 200000 + MagazynDanych.NastepnyId("SPOSOBY_PLATNOSCI");
            lock (MagazynDanych.Blokada)
                MagazynDanych.Tabela("SPOSOBY_PLATNOSCI").Rows.Add(z.Przelew, "P" + znacznik, "N", 14, "N", "N", "N", "T", "T", "N", "N", "T", "T", "T");
            SposobPlatnosci.Odswiez();
            // A branch with its own register and numbering: invoice P, correction R, receipt W, its return H, delivery Z.
            int rejnum = 300000 + MagazynDanych.NastepnyId("rejestry_testowe");
            z.Kasa = 800000 + MagazynDanych.NastepnyId("kasy_testowe");
            // Each of six hex digits (0 to 15) becomes a letter from 'A' to 'P', giving a
            // letters-only symbol.
            z.Symbol = string.Concat(Guid.NewGuid().ToString("N").Take(6).Select(c => (char)('A' + Convert.ToInt32(c.ToString(), 16))));
            // Numbering is registered for each of the five kinds in register rejnum. The sales and
            // purchase registers later appear as SF-<symbol>P and ZF-<symbol>Z.
            foreach (char rodzaj in "PRWHZ")
                ZWDokument.DodajNumeracje(rejnum, rodzaj, z.Symbol + rodzaj + "/5/RR4", "R");
            Assert.Equal('s', new CLFilia(0, "Filia", znacznik, "Prosta 1", "00-001", "Warszawa", "N", "", z.Kasa, "", "f@x.pl", rejnum, "", "", "", "", "", "N", "", "Punkt", 'N').ZapiszFilie());
            // The branch is found again by its short name, which is the marker.
            z.Filia = CLListaFilii.ZwrocWszystkieFilie().Values.Single(f => f.Skrot == znacznik).FiliaId;

            // Each invoice has 3 x 10.00 at 23 % (net 30, VAT 6.90) and 2 x 12.50 at 8 % (net 25,
            // VAT 2.00), so gross 63.90, due 14 days later.
            Func<DateTime, CLDokumentSp> faktura = dzien =>
            {
                CLDokumentSp dok = CLDokumentSp.UtworzDokumentSpPrzygotowanie(CLJezykCorel.TytulDokumentu_FV, z.Kontrahent, waluta, 0m, z.Przelew, dzien.AddDays(14), "N",
                    "Uwagi " + znacznik, "T", -1, z.Filia, new System.Collections.Generic.List<int>(), dzien);
                ZWPozycje.DodajPozycjeSp(dok.DokId, 1, "PR", "IX" + znacznik, "Artykul", 3m, 10m, vat23, jm, 0m);
                ZWPozycje.DodajPozycjeSp(dok.DokId, 1, "PR", "IY" + znacznik, "Artykul", 2m, 12.5m, vat8, jm, 0m);
                Assert.True(dok.WystawDokumentSp(false, "", false, dzien, z.Filia));
                return CLDokumentSp.ZwrocDokumentSp(dok.DokId);
            };
            z.Faktura = faktura(z.Dzien);
            z.Nastepna = faktura(z.Dzien.AddDays(1));
            new ZWWierzytelnosc().ZaladujNumerPrzewozowy(z.Faktura.DokId, out int wierzId);
            // The whole 63.90 is repaid by transfer on the day, giving the payment and bank record
            // the exporters report.
            Assert.True(new CLSplata(63.9m, 'N', z.Dzien).ZapiszSplate(wierzId, 1m, true, z.Przelew));

            var art = new CLArtykul { Prefiks = "EK", Indeks = znacznik, PrefiksIndeks = "EK" + znacznik, Nazwa = "Art " + znacznik, Rodzaj = 'T', NrStawkiVat = vat23,
                Aktywny = true, PodstawowaCenaZbytu = 50m, WysylkaKurier = "N", WyprzedazStan = -1 };
            Assert.Equal('s', art.ZapiszArtykul(0));
            // A delivery of 4 units at 5.00 and 23 % gives net 20.00, VAT 4.60 and gross 24.60.
            z.Dostawa = new CLDokumentDostawy(z.Kontrahent, waluta, z.Przelew, 1m, 0, "", ZakupyTests.Mag, false, 3) { Numer_FaktDost = "FD/" + znacznik, Data_transakcji = z.Dzien };
            Assert.True(z.Dostawa.Zapisz());
            Assert.True(z.Dostawa.DodajPozycje(new CLPozycjaDostawy(CLArtykul.ZwrocArtykul(art.Art_id, 0, 0, true, ZakupyTests.Mag), 4, 4, 5m, vat23, string.Empty, 0m), null, true));
            z.Dostawa.PrzeliczDokument(out bool _, out bool _);
            // The branch is set after recalculation and stored with Edytuj, which puts the
            // delivery under the run's branch and its Z register.
            z.Dostawa.FiliaId = z.Filia;
            Assert.True(z.Dostawa.Edytuj());

            // The KP is booked in the open or a new report of the branch's cash register, for user
            // 908.
            z.Kp = new CLDokumentKasowy(CLRaportKasowy.ZwrocOtwartyLubNowy(z.Kasa).Rap_id, z.Dzien, z.Kontrahent, 908, 'P', 0, 'W', string.Empty);
            Assert.True(z.Kp.Zapisz(false, z.Filia));
            Assert.True(new CLPozycjaDokumentuKasowego(z.Kp.Dok_id, 0, "Wplata " + znacznik, 40m).Zapisz());
            return z;
        }

        /// <summary>
        /// Values are parsed with the invariant culture, matching the dot decimals in the exported
        /// XML.
        /// </summary>
        private static decimal Dec(XElement e, string nazwa) => decimal.Parse(e.Element(nazwa).Value, CultureInfo.InvariantCulture);

        /// <summary>
        /// A register entry's lines as rate, net, VAT, the highest rate first.
        /// </summary>
        private static decimal[] Stawki(XElement rejestr) => rejestr.Descendants("POZYCJA").OrderByDescending(p => Dec(p, "STAWKA_VAT"))
            .SelectMany(p => new[] { Dec(p, "STAWKA_VAT"), Dec(p, "NETTO"), Dec(p, "VAT") }).ToArray();

        /// <summary>
        /// Triples of rate, net and VAT, highest rate first: the invoice's 23 % and 8 % lines and
        /// the delivery's single 23 % line.
        /// </summary>
        private static readonly decimal[] StawkiFaktury = { 23m, 30m, 6.9m, 8m, 25m, 2m }, StawkiDostawy = { 23m, 20m, 4.6m };

        /// <summary>
        /// Single fails if the record is missing or exported more than once.
        /// </summary>
        private static XElement Wpis(XElement lista, string nazwa, string element, int id) =>
            lista.Descendants(nazwa).Single(r => r.Element(element).Value == id.ToString());

        [Fact]
        public void OptimaV3_RejestryRaportyIPlatnosci_JedenPlikIPlikiZbiorow()
        {
            Zapisane z = Dane();
            string wyniki = Path.Combine(katalog, "IMPORT_EKSPORT_COMARCH", "WYNIKI_IMPORTU_EKSPORTU");
            foreach (bool jedenPlik in new[] { true, false })
            {
                Okna.NaWatkuSTA(() =>
                {
                    using (Okna.Zamknij(DialogResult.OK))
                        new CLEksportComarchOPTIMAV3().EksportOptima(z.Dzien, z.Dzien, false, true, true, true, true, false, jedenPlik, "ZRD" + znacznik, "DOK", false);
                });
                // One-file mode writes Optima.xml, and per-set mode writes <set>_output.xml, both
                // in the nested results folder.
                Func<string, XElement> xml = zbior => XDocument.Load(Path.Combine(wyniki, jedenPlik ? "Optima.xml" : zbior + "_output.xml")).Root;
                // The day's invoice, not the next day's: a line per VAT rate, its receivable as the payment.
                XElement sprzedaz = xml("REJESTRY_VAT_SPRZEDAZ");
                Assert.DoesNotContain(sprzedaz.Descendants("ID_ZRODLA"), e => e.Value == z.Nastepna.DokId.ToString());
                XElement fv = Wpis(sprzedaz, "REJESTR_SPRZEDAZY_VAT", "ID_ZRODLA", z.Faktura.DokId);
                // PODMIOT_ID is the contractor id and NIP_KRAJ is "PL". The register name joins
                // SF-, the symbol and the invoice kind.
                Assert.Equal(new[] { "SF-" + z.Symbol + "P", z.Faktura.Numer, z.Dzien.ToShortDateString(), z.Kontrahent.ToString(), "PL" },
                    new[] { "REJESTR", "NUMER", "DATA_SPRZEDAZY", "PODMIOT_ID", "NIP_KRAJ" }.Select(n => fv.Element(n).Value));
                Assert.Equal(StawkiFaktury, Stawki(fv));
                XElement platnosc = fv.Descendants("PLATNOSC").Single();
                // The payment is the full 63.90 with the invoice's term and direction "Wn".
                Assert.Equal(new object[] { 63.9m, z.Dzien.AddDays(14).ToShortDateString(), "Wn" },
                    new object[] { Dec(platnosc, "KWOTA_PLAT"), platnosc.Element("TERMIN_PLAT").Value, platnosc.Element("KIERUNEK").Value });
                XElement zakup = Wpis(xml("REJESTRY_VAT_ZAKUP"), "REJESTR_ZAKUPU_VAT", "ID_ZRODLA", z.Dostawa.DokDost_id);
                Assert.Equal(new[] { "ZF-" + z.Symbol + "Z", "FD/" + znacznik }, new[] { zakup.Element("REJESTR").Value, zakup.Element("NUMER").Value });
                Assert.Equal(StawkiDostawy, Stawki(zakup));
                XElement kp = Wpis(xml("RAPORTY_KB"), "ZAPIS_KB", "ID_ZRODLA_ZAPISU", z.Kp.Dok_id);
                // The KP appears as 40.00 with direction "MA" on the day.
                Assert.Equal(new object[] { 40m, "MA", z.Dzien.ToShortDateString() }, new object[] { Dec(kp, "KWOTA"), kp.Element("KIERUNEK").Value, kp.Element("DATA_DOK").Value });
                Assert.Contains(xml("PLATNOSCI").Descendants("PLATNOSC"), p => Dec(p, "KWOTA_PLAT") == 63.9m && p.Element("TERMIN_PLAT").Value == z.Dzien.AddDays(14).ToShortDateString());
                // The CSV is written into katalog itself and starts with the document id, module
                // "HAN" and the register.
                Assert.Contains(File.ReadAllLines(Path.Combine(katalog, "REJESTRYSPRZEDAZYVAT.csv"), Encoding.Default),
                    l => l.StartsWith("\"" + z.Faktura.DokId + "\";\"HAN\";\"SF-" + z.Symbol + "P\";"));
            }
        }

        [Fact]
        public void OptimaV2_RejestryIRaportWPakiecieICsv()
        {
            Zapisane z = Dane();
            Okna.NaWatkuSTA(() =>
            {
                using (Okna.Zamknij(DialogResult.OK))
                    new CLEksportComarchOPTIMA().EksportOptima(z.Dzien, z.Dzien, false, true, true, true, true, false, true, "ZRD" + znacznik, "DOK", false);
            });
            // The V2 class writes a single Pakiet.xml under the XML folder.
            XElement pakiet = XDocument.Load(Path.Combine(katalog, "XML", "Pakiet.xml")).Root;
            XElement fv = Wpis(pakiet.Element("SPRZEDAZVAT"), "REJESTR_SPRZEDAZY_VAT", "ID_ZRODLA", z.Faktura.DokId);
            // MODUL is "SD" and PODMIOT carries the contractor's short name rather than its id.
            Assert.Equal(new[] { "SD", z.Faktura.Numer, znacznik }, new[] { "MODUL", "NUMER", "PODMIOT" }.Select(n => fv.Element(n).Value));
            Assert.Equal(StawkiFaktury, Stawki(fv));
            Assert.Equal(63.9m, Dec(fv.Descendants("PLATNOSC").Single(), "KWOTA_PLAT"));
            Assert.Equal(StawkiDostawy, Stawki(Wpis(pakiet.Element("ZAKUPVAT"), "REJESTR_ZAKUPU_VAT", "ID_ZRODLA", z.Dostawa.DokDost_id)));
            // The KP: its amount as cash-in, the number's digits as its counter.
            XElement kp = Wpis(pakiet.Element("RAPORTKB"), "ZAPIS_KB", "ID_ZRODLA_ZAPISU", z.Kp.Dok_id);
            Assert.Equal(new object[] { 40m, "wpłata", z.Kp.Numer.Split('/')[1] }, new object[] { Dec(kp, "KWOTA"), kp.Element("KIERUNEK").Value, kp.Element("NUMERATOR_NUMER_NR_ZAPISU").Value });
            Assert.Contains(File.ReadAllLines(Path.Combine(katalog, "REJESTRYSPRZEDAZYVAT.csv"), Encoding.Default),
                l => l.StartsWith("\"" + z.Faktura.DokId + "\";\"SD\";"));
        }

        [Fact]
        public void Aktyw_RejestryWJednymIWDwochPlikach()
        {
            Zapisane z = Dane();
            // The separate-files run writes Eksport_HS.xml and the one-file run writes
            // Eksport_KH.xml, and the loop below checks both.
            foreach (bool jedenPlik in new[] { false, true })
                Okna.NaWatkuSTA(() =>
                {
                    using (Okna.Zamknij(DialogResult.OK))
                        new SelroTro.ObiektyDanych.Aktyw.CLEksportComarchOPTIMA().EksportOptima(z.Dzien, z.Dzien, true, true, true, jedenPlik, "ZRD" + znacznik, "DOK");
                });
            Assert.True(File.Exists(Path.Combine(katalog, "Eksport_K.xml")));
            foreach (string plik in new[] { "Eksport_HS.xml", "Eksport_KH.xml" })
            {
                XElement xml = XDocument.Load(Path.Combine(katalog, plik)).Root;
                // One payment of the lines' gross, a line per VAT rate.
                XElement fv = Wpis(xml.Element("HANDLOWIEC_SPRZ"), "REJESTR_SPRZEDAZY_VAT", "ID_ZRODLA", z.Faktura.DokId);
                Assert.Equal(StawkiFaktury, Stawki(fv));
                Assert.Equal(63.9m, Dec(fv.Descendants("PLATNOSC").Single(), "KWOTA_PLAT"));
                XElement zakup = Wpis(xml.Element("HANDLOWIEC_ZAK"), "REJESTR_ZAKUPU_VAT", "ID_ZRODLA", z.Dostawa.DokDost_id);
                Assert.Equal(StawkiDostawy, Stawki(zakup));
                // The delivery's payment equals its gross of 24.60.
                Assert.Equal(24.6m, Dec(zakup.Descendants("PLATNOSC").Single(), "KWOTA_PLAT"));
            }
        }

        /// <summary>
        /// Decodes a file from katalog with MazoviaEncoding790 and splits it into non-empty lines.
        /// </summary>
        private string[] LinieMazovii(string plik) =>
            new MazoviaEncoding790().GetString(File.ReadAllBytes(Path.Combine(katalog, plik))).Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);

        [Fact]
        public void CdnKlasyka_KasaIBankWMazovii()
        {
            Zapisane z = Dane();
            // The next day's invoice paid the same day in cash: no bank record.
            int gotowka = 200000 + MagazynDanych.NastepnyId("SPOSOBY_PLATNOSCI");
            lock (MagazynDanych.Blokada)
                MagazynDanych.Tabela("SPOSOBY_PLATNOSCI").Rows.Add(gotowka, "G" + znacznik, "T", 0, "T", "N", "N", "T", "T", "N", "N", "N", "T", "T");
            SposobPlatnosci.Odswiez();
            new ZWWierzytelnosc().ZaladujNumerPrzewozowy(z.Nastepna.DokId, out int wierzId);
            Assert.True(new CLSplata(10m, 'N', z.Dzien).ZapiszSplate(wierzId, 1m, false, gotowka));
            try
            {
                // Run twice on one instance: the second run's files hold each record once.
                var eksport = new CLEksportComarchCDNKlasyka();
                Okna.NaWatkuSTA(() => { eksport.EksportKlasyka(z.Dzien, z.Dzien, false); eksport.EksportKlasyka(z.Dzien, z.Dzien, false); });
            }
            finally
            {
                // The exporter changes the static CSV header flag, so the flag is set back
                // afterwards.
                CSVKonfiguracja.CzyNaglowek = true;
            }
            // Dates here are counted in days from 28 December 1800, and kon is the marker in
            // capitals, used to pick out this run's lines.
            int dzien = (z.Dzien - new DateTime(1800, 12, 28)).Days;
            string kon = znacznik.Substring(0, 8).ToUpper();
            // The KP: cash-in (type 3), the report's number, the customer.
            string kasa = LinieMazovii("zrd_CDNKlasykaDoKhKasa_Pozycja.csv").Single(l => l.Contains(",\"" + z.Kp.Numer + "\",") && l.Contains(kon));
            // The line starts with the flag, the day, the amount twice, the currency, the KP
            // number, user 908, a 0 and the KP id.
            Assert.StartsWith("1," + dzien + ",40,40,\"PLN\",\"" + z.Kp.Numer + "\",\"908\",0," + z.Kp.Dok_id + ",", kasa);
            // Type 3, then a padded "0" field, then the number of the cash register's report.
            Assert.Contains(",3,\"    0\"," + CLRaportKasowy.ZwrocOtwartyLubNowy(z.Kasa).Numer + ",", kasa);
            // The transfer repayment: type 6, the invoice's number, the day of the year, the branch.
            string bank = LinieMazovii("zrd_CDNKlasykaDoKhBank_Pozycja.csv").Single(l => l.Contains("\"" + z.Faktura.Numer + "\"") && l.Contains(kon));
            Assert.StartsWith("1," + dzien + ",63.9,63.9,\"" + znacznik.Substring(0, 4) + "\",\"" + z.Faktura.Numer + "\",", bank);
            Assert.DoesNotContain(LinieMazovii("zrd_CDNKlasykaDoKhBank_Pozycja.csv"), l => l.Contains("\"" + z.Nastepna.Numer + "\""));
            // Then the day of the year, a "-year-branch" text, DEFBANK, the contractor's code in
            // capitals, its name and the payment method name.
            Assert.Contains(",0,6,\"    0\"," + z.Dzien.DayOfYear + ",\"-" + z.Dzien.Year + "-" + z.Filia + "\",\"DEFBANK\",\"" + kon + "\",\"Firma " + znacznik + "\",\"P" + znacznik + "\",", bank);
        }

        [Fact]
        public void CdnKlasyka_DokumentyWMazovii()
        {
            Zapisane z = Dane();
            Okna.NaWatkuSTA(() => new CLEksportCDNKlasyka().Eksportuj(z.Dzien, z.Dzien, false));
            // Only the file named with _MAZOVIA is written; the plain one is absent.
            Assert.False(File.Exists(Path.Combine(katalog, "eksport_cdn_klasyka_bonus_delikates.csv")));
            string[] linie = LinieMazovii("eksport_cdn_klasyka_bonus_delikates_MAZOVIA.csv");
            // The day's invoice only: its gross, the customer, then net and VAT per rate.
            string[] pola = linie.Single(l => l.Contains(z.Faktura.Numer)).Split(';').Select(p => p.Trim('"')).ToArray();
            // Fields 0, 4, 13, 15, 17 and 39 of the ';'-separated line hold the id, number,
            // contractor, city, NIP and gross 63.9.
            Assert.Equal(new[] { z.Faktura.DokId.ToString(), z.Faktura.Numer, "Firma " + znacznik, "Łódź", "5260250274", "63.9" },
                new[] { pola[0], pola[4], pola[13], pola[15], pola[17], pola[39] });
            // The seven fields before the last one: 23 with net 30 and VAT 6.9, a 0, then 8 with
            // net 25.0 and VAT 2.0.
            Assert.Equal(new[] { "23", "30", "6.9", "0", "8", "25.0", "2.0" }, pola.Skip(pola.Length - 8).Take(7));
            Assert.DoesNotContain(linie, l => l.Contains(z.Nastepna.Numer));
        }

        [Fact]
        public void OptimaV3_KontrahenciWJednymPlikuIWPlikuZbioru()
        {
            int id = ZapiszKontrahenta();
            // A sales-invoice numbering "<symbol>/5/RR4": the symbol, then number, year and month tokens in their order.
            string symbol = string.Concat(Guid.NewGuid().ToString("N").Take(6).Select(c => (char)('A' + Convert.ToInt32(c.ToString(), 16))));
            ZWDokument.DodajNumeracje(900, 'P', symbol + "/5/RR4", "R");
            string wyniki = Path.Combine(katalog, "IMPORT_EKSPORT_COMARCH", "WYNIKI_IMPORTU_EKSPORTU");
            foreach (bool jedenPlik in new[] { true, false })
            {
                Okna.NaWatkuSTA(() =>
                {
                    using (Okna.Zamknij(DialogResult.OK))
                        new CLEksportComarchOPTIMAV3().EksportOptima(DateTime.Today.AddDays(-1), DateTime.Today, true, false, false, false, false, false, jedenPlik, "ZRD" + znacznik, "DOK", false);
                });
                string plik = Path.Combine(wyniki, jedenPlik ? "Optima.xml" : "XML_KONTRAHENCI_output.xml");
                XDocument xml = XDocument.Load(plik);
                // The root is KOLEKCJE_LISTA in both modes.
                Assert.Equal("KOLEKCJE_LISTA", xml.Root.Name.LocalName);
                XElement lista = xml.Descendants("XML_KONTRAHENCI_LISTA").Single();
                Assert.Equal("ZRD" + znacznik, lista.Element("BAZA_ZRD_ID").Value);
                XElement kontrahent = lista.Descendants("KONTRAHENT").Single(x => x.Element("AKRONIM").Value == znacznik);
                Assert.Equal(id.ToString(), kontrahent.Element("ID_ZRODLA").Value);
                Assert.Equal(new[] { "Łódź", "90-001", "Firma " + znacznik },
                    new[] { "MIASTO", "KOD_POCZTOWY", "NAZWA1" }.Select(n => kontrahent.Element("ADRESY").Element("ADRES").Element(n).Value));
                // The CSV of the set: a header of the chosen fields, then the contractor's line.
                string[] csv = File.ReadAllLines(Path.Combine(katalog, "KONTRAHENCI.csv"), Encoding.Default);
                Assert.StartsWith("\"ID_ZRODLA\";\"AKRONIM\";", csv[0]);
                Assert.Contains(csv, l => l.StartsWith("\"" + id + "\";\"" + znacznik + "\";"));
            }
            // The definitions file is read after both runs, from its per-set name. NAZWA must
            // equal the document-kind dictionary's entry for 'F'.
            XElement definicja = XDocument.Load(Path.Combine(wyniki, "DEFINICJE_DOKUMENTOW_output.xml")).Descendants("DEFINICJA_DOKUMENTU")
                .Single(d => d.Element("SYMBOL").Value == symbol);
            Assert.Equal(new[] { "FVSprzedazy", CLOgolne.SlownikRodzDokumentow()['F'], "WEW003WEW04WEW02TEX52TEX52" },
                new[] { "KLASA", "NAZWA", "NUMERACJA" }.Select(n => definicja.Element(n).Value));
        }

        [Fact]
        public void OptimaV2_KontrahenciWPakiecie()
        {
            int id = ZapiszKontrahenta();
            Okna.NaWatkuSTA(() =>
            {
                using (Okna.Zamknij(DialogResult.OK))
                    new CLEksportComarchOPTIMA().EksportOptima(DateTime.Today.AddDays(-1), DateTime.Today, true, false, false, false, false, false, true, "ZRD" + znacznik, "DOK", false);
            });
            XDocument xml = XDocument.Load(Path.Combine(katalog, "XML", "Pakiet.xml"));
            // The V2 class groups contractors under KH_KONTRAHENT in Pakiet.xml.
            Assert.Equal("PAKIET", xml.Root.Name.LocalName);
            XElement sekcja = xml.Root.Element("KH_KONTRAHENT");
            Assert.Equal("ZRD" + znacznik, sekcja.Element("BAZA_ZRD_ID").Value);
            XElement kontrahent = sekcja.Descendants("KONTRAHENT").Single(x => x.Element("AKRONIM").Value == znacznik);
            // NIEAKTYWNY is "0" here, where the Aktyw export wrote "N".
            Assert.Equal(new[] { id.ToString(), "Łódź", "0" },
                new[] { kontrahent.Element("ID_ZRODLA").Value, kontrahent.Descendants("MIASTO").First().Value, kontrahent.Element("NIEAKTYWNY").Value });
            Assert.Contains(File.ReadAllLines(Path.Combine(katalog, "KONTRAHENCI.csv"), Encoding.Default), l => l.StartsWith("\"" + id + "\";\"" + znacznik + "\";"));
        }
    }
}
