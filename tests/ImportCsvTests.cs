/*
 * Tests the CSV import checks against an XML field format written to a fresh temporary folder for
 * each test instance, which is deleted with it on dispose. Most tests build a CSVFormat from that
 * format, add a dictionary for the Jm column where needed, and run a check or an update load on a
 * small file. They then read the result lists: ListaWynikowa for messages, ListaRekordow for
 * accepted records with dictionary entries replaced by ids, ListaOryginalnychRekordow for records
 * with the entries as written, and ListaZdublowanych for repeated keys. The last test drives the
 * generic CsvReader through a small model converter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using SelroTro.ImportEksport;
using SelroTro.Ogolne.Converters;
using SelroTro.Ogolne.DataReaders;
using Xunit;

namespace SelroTro.Tests
{
    public class ImportCsvTests : IDisposable
    {
        /// <summary>
        /// The Guid in "N" form gives each test instance its own folder, so files from other tests
        /// or runs are never shared.
        /// </summary>
        private readonly string katalog = Path.Combine(Path.GetTempPath(), "selrotro-" + Guid.NewGuid().ToString("N"));

        // nazwa, etykieta, nazwaDB, typ, klucz, obow, slownik, znaki
        private const string Format = @"<Format>
  <Pole><nazwa>Prefiks</nazwa><etykieta>Prefiks</etykieta><nazwaDB>PREFIKS</nazwaDB><typ>string</typ><klucz>1</klucz><obow>1</obow><slownik>0</slownik><znaki>3</znaki></Pole>
  <Pole><nazwa>Indeks</nazwa><etykieta>Indeks</etykieta><nazwaDB>INDEKS</nazwaDB><typ>string</typ><klucz>1</klucz><obow>1</obow><slownik>0</slownik><znaki>10</znaki></Pole>
  <Pole><nazwa>Nazwa</nazwa><etykieta>Nazwa</etykieta><nazwaDB>NAZWA</nazwaDB><typ>string</typ><klucz>0</klucz><obow>1</obow><slownik>0</slownik><znaki>8</znaki></Pole>
  <Pole><nazwa>Cena</nazwa><etykieta>Cena</etykieta><nazwaDB>CENA</nazwaDB><typ>decimal</typ><klucz>0</klucz><obow>0</obow><slownik>0</slownik><znaki>0</znaki></Pole>
  <Pole><nazwa>Jm</nazwa><etykieta>Jm</etykieta><nazwaDB>JM_ID</nazwaDB><typ>int</typ><klucz>0</klucz><obow>0</obow><slownik>1</slownik><znaki>0</znaki></Pole>
  <Pole><nazwa>Stawka VAT</nazwa><etykieta>Vat</etykieta><nazwaDB>VAT</nazwaDB><typ>string</typ><klucz>0</klucz><obow>1</obow><slownik>0</slownik><znaki>3</znaki></Pole>
</Format>";

        public ImportCsvTests()
        {
            Directory.CreateDirectory(katalog);
        }

        public void Dispose()
        {
            Directory.Delete(katalog, true);
        }

        private string Plik(string nazwa, string tresc)
        {
            string sciezka = Path.Combine(katalog, nazwa);
            // Written with a byte order mark, so the header assertions only pass if the reader
            // skips the mark before the first column name.
            File.WriteAllText(sciezka, tresc, new UTF8Encoding(true));
            return sciezka;
        }

        private CSVFormat FormatZeSlownikiem()
        {
            var format = new CSVFormat(Plik("format.xml", Format));
            // Maps Jm entries to ids; in the good-file test "szt" is accepted as id 1 and appears
            // as "SZT" in the original records, so lookup ignores case.
            format.DodajSlownik("Jm", new Dictionary<string, int> { { "SZT", 1 }, { "KG", 2 } });
            return format;
        }

        [Fact]
        public void SprawdzFormatCSV_PoprawnyPlik()
        {
            CSVFormat format = FormatZeSlownikiem();
            // The second data row quotes fields, puts a semicolon inside a quoted name, and leaves
            // Cena and Vat empty. Per the assertions, the quotes are dropped, the inner ';' stays
            // in the name, Cena stays empty and an empty Vat becomes 23%.
            string plik = Plik("dobry.csv", "Prefiks;Indeks;Nazwa;Cena;Jm;Vat\n" +
                "AB;1;Mlotek;12.5;szt;8%\n" +
                "\"AB\";2;\"Klucz;M\";;KG;\n");

            // The messages are passed as the failure text, so a rejected file shows why.
            Assert.True(format.SprawdzFormatCSV(plik, 10, false, "Artykuly"), string.Join("\n", format.ListaWynikowa));
            Assert.Empty(format.ListaWynikowa);
            Assert.Equal(new[] { "AB|1|Mlotek|12.5|1|8%", "AB|2|Klucz;M||2|23%" }, format.ListaRekordow);
            Assert.Equal(new[] { "AB|1|Mlotek|12.5|SZT|8%", "AB|2|Klucz;M||KG|23%" }, format.ListaOryginalnychRekordow);
        }

        [Fact]
        public void SprawdzFormatCSV_BledneRekordy()
        {
            CSVFormat format = FormatZeSlownikiem();
            // Each data row breaks one rule: an empty required Nazwa, a Nazwa over its 8
            // characters, a non-decimal Cena, a Jm missing from the dictionary, a second AB;5 key,
            // and a row with too few fields. Rows are numbered from the first data line, so
            // "Linia:1" is the row after the header.
            string plik = Plik("zly.csv", "Prefiks;Indeks;Nazwa;Cena;Jm;Vat\n" +
                "AB;1;;1;SZT;;\n" +
                "AB;2;Za dluga nazwa;1;SZT;;\n" +
                "AB;3;Ok;x;SZT;;\n" +
                "AB;4;Ok;1;LITR;;\n" +
                "AB;5;Ok;1;SZT;;\n" +
                "AB;5;Inna;1;SZT;;\n" +
                "AB;6;Ok;1;\n");

            Assert.False(format.SprawdzFormatCSV(plik, 10, true, "Artykuly"));
            Assert.Equal(new[]
            {
                "Linia:1 Pole:Nazwa - Pole nie może być puste",
                "Linia:2 Pole:Nazwa - Zbyt duża ilość znaków w polu",
                "Linia:3 Pole:Cena - Typ danych niezgodny z deklaracją(decimal)",
                "Linia:4, Pole:Jm - Pozycja \"LITR\" nie występuje w słowniku.",
            }, format.ListaWynikowa.Take(4));
            Assert.StartsWith("Linia:7 - Zbyt Mała liczba pól", format.ListaWynikowa[4]);
            Assert.Equal(5, format.ListaWynikowa.Count);
            // Only the first AB;5 row is kept. The repeat goes to ListaZdublowanych, not to the
            // messages, which is why six faulty rows give five messages.
            Assert.Equal(new[] { "AB|5|Ok|1|1|23%" }, format.ListaRekordow);
            Assert.StartsWith("Linia:6 - Rekord oznaczony [Prefiks][Indeks]-AB5", format.ListaZdublowanych.Single());
        }

        /// <summary>
        /// Each header fails with exactly one message: an unknown column, a missing required column
        /// named by its DB name, key columns out of order, or a dictionary column with no
        /// dictionary added.
        /// </summary>
        [Theory]
        [InlineData("Prefiks;Indeks;Nazwa;Vat;Kolor", "Nierozpoznana nazwa kolumny: Kolor", true)]
        [InlineData("Prefiks;Indeks;Vat", "Brak obowiązkowej kolumny: NAZWA", true)]
        [InlineData("Indeks;Prefiks;Nazwa;Vat", "Pierwsze dwie kolumny powinny zawierać: prefiks;indeks", true)]
        [InlineData("Prefiks;Indeks;Nazwa;Vat;Jm", "Brak słownika", false)]
        public void SprawdzFormatCSV_BledneNaglowki(string naglowek, string komunikat, bool zeSlownikiem)
        {
            CSVFormat format = zeSlownikiem ? FormatZeSlownikiem() : new CSVFormat(Plik("format.xml", Format));
            Assert.False(format.SprawdzFormatCSV(Plik("n.csv", naglowek + "\n"), 10, false, "Artykuly"));
            Assert.Equal(new[] { komunikat }, format.ListaWynikowa);
        }

        [Fact]
        public void SprawdzFormatCSV_LimitBledow()
        {
            CSVFormat format = FormatZeSlownikiem();
            // Three rows with an empty Nazwa against a limit of 1. The expected result is two
            // messages followed by the limit message, so the check stops there and AB;4 is never
            // accepted.
            string plik = Plik("limit.csv", "Prefiks;Indeks;Nazwa;Vat\nAB;1;;\nAB;2;;\nAB;3;;\nAB;4;Ok;\n");
            Assert.False(format.SprawdzFormatCSV(plik, 1, false, "Artykuly"));
            Assert.Equal(3, format.ListaWynikowa.Count);
            Assert.StartsWith("Liczba błedów przekroczyła:1", format.ListaWynikowa.Last());
            Assert.Empty(format.ListaRekordow);
        }

        [Fact]
        public void WczytajCSVAktualizacja_ZwalniaPlikPoWczytaniu()
        {
            CSVFormat format = FormatZeSlownikiem();
            // An update file with the key columns plus Cena only; the comma decimal "12,5" is
            // stored as "12.5".
            string plik = Plik("akt.csv", "Prefiks;Indeks;Cena\nAB;1;12,5\n");

            Assert.True(format.WczytajCSVAktualizacja(plik, 10, false, "Artykuly"), string.Join("\n", format.ListaWynikowa));
            Assert.Equal(new[] { "AB|1|12.5" }, format.ListaRekordow);
            // The file can be overwritten at once, so the reader has released it.
            File.WriteAllText(plik, "Prefiks;Indeks;Cena\n");
        }

        [Fact]
        public void CSVFormat_BlednaKonfiguracja_Wyjatek()
        {
            // An unknown type name in the format makes the constructor throw; Assert.Throws
            // requires exactly Exception, not a subtype, and so does the missing-file case.
            var e = Assert.Throws<Exception>(() => new CSVFormat(Plik("zly.xml", Format.Replace("<typ>decimal</typ>", "<typ>liczba</typ>"))));
            Assert.Contains("niewłaściwą deklarację typu", e.Message);
            Assert.Throws<Exception>(() => new CSVFormat(Path.Combine(katalog, "brak.xml")));
        }

        private class Towar : ICsvToModelConverter<Towar>
        {
            public string Kod;
            public int Ilosc;

            public IEnumerable<Towar> ParseCsvToModels(string file)
            {
                // Splits on '\n', drops the header with Skip(1) and trims '\r', so CRLF line ends
                // never reach int.Parse; fields are taken by position, Kod then Ilosc.
                return file.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Skip(1)
                    .Select(l => l.TrimEnd('\r').Split(';'))
                    .Select(p => new Towar { Kod = p[0], Ilosc = int.Parse(p[1]) });
            }
        }

        [Fact]
        public void CsvReader_CzytaPlikPrzezKonwerterModelu()
        {
            string plik = Path.Combine(katalog, "towary.csv");
            // Written in Encoding.Default with a Polish letter, so the "Łój" assertion checks that
            // the reader decodes text in that same encoding.
            File.WriteAllText(plik, "Kod;Ilosc\r\nŁój;3\r\nB2;7\r\n", Encoding.Default);

            List<Towar> towary = new CsvReader<Towar>().ReadFromCsvToModel(plik, new Towar()).ToList();
            Assert.Equal(new[] { "Łój", "B2" }, towary.Select(t => t.Kod));
            Assert.Equal(new[] { 3, 7 }, towary.Select(t => t.Ilosc));
        }
    }
}
