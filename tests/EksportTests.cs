/*
 * Tests for the report exporters. Each test builds a small data set or a list of items and writes
 * it through CLExport, Exporter or the WriteToCsvFile extension into a temporary directory. It
 * then reads the file back and checks the titles, headers, cell text and escaping. xUnit creates a
 * new class instance for each test, so the constructor and Dispose give every test its own
 * directory and remove it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using ClosedXML.Excel;
using SelroTro.Ogolne;
using SelroTro.Ogolne.Exporters;
using SelroTro.Ogolne.Extensions;
using Xunit;

namespace SelroTro.Tests
{
    /// <summary>
    /// Tests in one xUnit collection never run in parallel with each other, which matters for the
    /// dialog test and for the static report-path settings changed below.
    /// </summary>
    [Collection("Okna")]
    public class EksportTests : IDisposable
    {
        /// <summary>
        /// The .xls written by ExportExcel is read back as XML whose elements are in this
        /// namespace.
        /// </summary>
        private static readonly XNamespace ss = "urn:schemas-microsoft-com:office:spreadsheet";
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, so each instance gets a distinct
        /// directory name.
        /// </summary>
        private readonly string katalog = Path.Combine(Path.GetTempPath(), "selrotro-" + Guid.NewGuid().ToString("N"));

        public EksportTests()
        {
            Directory.CreateDirectory(katalog);
        }

        public void Dispose()
        {
            // The recursive flag also deletes every file the test wrote.
            Directory.Delete(katalog, true);
        }

        /// <summary>
        /// Shared fixture with string, int, decimal, DateTime and nullable string columns. The
        /// table's Prefix is set to the name DANE_ZN, which sets it apart from the STOPKA table
        /// built in the CSV test.
        /// </summary>
        private static DataSet Raport()
        {
            var ds = new DataSet("Raport");
            var t = new DataTable("Sprzedaz") { Prefix = TypDanychExport.DANE_ZN.ToString() };
            t.Columns.Add("Nazwa", typeof(string));
            t.Columns.Add("Ilosc", typeof(int));
            t.Columns.Add("Cena", typeof(decimal));
            t.Columns.Add("Data", typeof(DateTime));
            t.Columns.Add("Uwagi", typeof(string));
            // This row carries angle brackets, a time with seconds and a DBNull, for checking
            // escaping, date format and empty cells.
            t.Rows.Add("<A>", 3, 12.50m, new DateTime(2021, 3, 5, 7, 4, 9), DBNull.Value);
            t.Rows.Add("B", 1, 0.99m, new DateTime(2022, 12, 31), "x");
            ds.Tables.Add(t);
            return ds;
        }

        [Fact]
        public void ExportExcel_ArkuszZTytulemNaglowkiemIDanymi()
        {
            string plik = Path.Combine(katalog, "raport.xls");
            new CLExport().ExportExcel(new[] { Raport() }, plik, false, "xls");

            string tekst = File.ReadAllText(plik);
            // Parsing starts at the first "<Workbook", so any text before the root element is
            // skipped.
            var arkusz = XDocument.Parse(tekst.Substring(tekst.IndexOf("<Workbook"))).Descendants(ss + "Worksheet").Single();
            Assert.Equal("Raport", (string)arkusz.Attribute(ss + "Name"));
            List<string[]> wiersze = arkusz.Descendants(ss + "Row")
                .Select(r => r.Elements(ss + "Cell").Select(c => c.Value.Trim()).ToArray()).ToList();
            // Row 0 is the data set name as a title, row 2 the table name, row 3 the column names
            // and rows 4 and 5 the data. Row 1 is not checked.
            Assert.Equal(new[] { "Raport" }, wiersze[0]);
            Assert.Equal(new[] { "Sprzedaz" }, wiersze[2]);
            Assert.Equal(new[] { "Nazwa", "Ilosc", "Cena", "Data", "Uwagi" }, wiersze[3]);
            // "<A>" becomes "[A]", the decimal keeps two places with a dot, the date is written in
            // ISO form with milliseconds, and DBNull gives an empty cell.
            Assert.Equal(new[] { "[A]", "3", "12.50", "2021-03-05T07:04:09.000", "" }, wiersze[4]);
            Assert.Equal("2022-12-31T00:00:00.000", wiersze[5][3]);

            // An ampersand or a colon in names and values still gives a readable workbook.
            DataSet ds = Raport();
            ds.DataSetName = "Zysk & strata: 2021";
            ds.Tables[0].Rows[1]["Nazwa"] = "B&C";
            new CLExport().ExportExcel(new[] { ds }, plik, false, "xls");
            tekst = File.ReadAllText(plik);
            arkusz = XDocument.Parse(tekst.Substring(tekst.IndexOf("<Workbook"))).Descendants(ss + "Worksheet").Single();
            // The sheet name loses the colon but keeps the ampersand, while the title cell keeps
            // both.
            Assert.Equal("Zysk & strata 2021", (string)arkusz.Attribute(ss + "Name"));
            // Only cells containing "&" are selected, so exactly the title and the changed name
            // must have one, in that order.
            Assert.Equal(new[] { "Zysk & strata: 2021", "B&C" }, arkusz.Descendants(ss + "Data").Select(d => d.Value.Trim()).Where(v => v.Contains("&")));
        }

        [Fact]
        public void ExportCsv_NaglowekIWierszeRozdzieloneSrednikiem()
        {
            string plik = Path.Combine(katalog, "raport.csv");
            DataSet ds = Raport();
            ds.Tables[0].Columns.Remove("Data");
            // A table prefixed STOPKA adds its rows but no header line, as the last expected line
            // "13.49" shows.
            var bezNaglowka = new DataTable { Prefix = TypDanychExport.STOPKA.ToString() };
            bezNaglowka.Columns.Add("Suma", typeof(double));
            bezNaglowka.Rows.Add(13.49d);
            ds.Tables.Add(bezNaglowka);
            // A value holding the separator and quotes must come out quoted, with each quote
            // doubled.
            ds.Tables[0].Rows[1]["Uwagi"] = "x;\"y\"";
            new CLExport().ExportCsv(new[] { ds }, plik, false);

            // In the CSV, "<A>" is left as it is, and DBNull leaves an empty trailing field.
            Assert.Equal(new[] { "Nazwa;Ilosc;Cena;Uwagi", "<A>;3;12.50;", "B;1;0.99;\"x;\"\"y\"\"\"", "13.49" },
                File.ReadAllLines(plik, Encoding.UTF8));
        }

        [Fact]
        public void ExportCsv_DomyslnyKatalogRaportow()
        {
            // Both static settings are saved here and restored in finally, so a failed assertion
            // cannot leak them into other tests.
            string sciezka = CLOgolne.SciezkaRaportow;
            bool uwzglednij = CLOgolne.UwzglednijDomyslnaSciezke;
            try
            {
                CLOgolne.SciezkaRaportow = katalog;
                CLOgolne.UwzglednijDomyslnaSciezke = true;
                // With UwzglednijDomyslnaSciezke on, a bare name is placed in SciezkaRaportow and
                // gets ".csv" appended.
                new CLExport().ExportCsv(new[] { Raport() }, "zestawienie", false);
                Assert.True(File.Exists(Path.Combine(katalog, "zestawienie.csv")));

                string pelna = Path.Combine(katalog, "pelna.csv");
                // With IgnorujSciezke set, the full path is used as given, even though the
                // default-path setting is still on.
                new CLExport { IgnorujSciezke = true }.ExportCsv(new[] { Raport() }, pelna, false);
                Assert.True(File.Exists(pelna));
            }
            finally
            {
                CLOgolne.SciezkaRaportow = sciezka;
                CLOgolne.UwzglednijDomyslnaSciezke = uwzglednij;
            }
        }

        [Fact]
        public void ExportExcel_BledyZapisuITypuKolumny()
        {
            // The "brak" subdirectory is never created, so the write cannot succeed.
            string plik = Path.Combine(katalog, "brak", "raport.xls");
            Okna.NaWatkuSTA(() =>
            {
                string tytul = null;
                // The callback records the text of the form that Okna.Zamknij handles. The NotNull
                // check therefore requires that the failed write showed a form rather than threw.
                using (Okna.Zamknij(DialogResult.OK, f => tytul = f.Text))
                    new CLExport().ExportExcel(new[] { Raport() }, plik, false, "xls");
                Assert.NotNull(tytul);
            });
            Assert.False(File.Exists(plik));

            DataSet ds = Raport();
            // A Guid column is not supported, and unlike the write failure it surfaces as a plain
            // Exception naming the type.
            ds.Tables[0].Columns.Add("Id", typeof(Guid));
            ds.Tables[0].Rows[0]["Id"] = Guid.Empty;
            var e = Assert.Throws<Exception>(() => new CLExport().ExportExcel(new[] { ds }, Path.Combine(katalog, "guid.xls"), false, "xls"));
            Assert.Equal("System.Guid not handled.", e.Message);
        }

        /// <summary>
        /// Supplies the CSV header line, with ToString as each data line, and the header and cell
        /// values for xlsx.
        /// </summary>
        private class Pozycja : IExportToCsvModel, IExportToXlsxModel
        {
            public string Nazwa;
            public decimal Wartosc;

            public string GetHeadersToExportToCsv() => "Nazwa;Wartosc";
            public override string ToString() => Nazwa + ";" + Wartosc;
            public IEnumerable<string> GetHeadersToExportToXlsx() => new[] { "Nazwa", "Wartosc" };
            public IEnumerable<object> GetRowObjectsToExportToXlsx() => new object[] { Nazwa, Wartosc };
        }

        private static readonly Pozycja[] pozycje = { new Pozycja { Nazwa = "A", Wartosc = 10m }, new Pozycja { Nazwa = "B", Wartosc = 2.5m } };

        [Fact]
        public void Exporter_ExportToCsv_NaglowekDaneISuma()
        {
            string plik = Path.Combine(katalog, "e.csv");
            // The arguments after the path are the lines written before the header and the values
            // for the closing lines.
            new Exporter().ExportToCsv(pozycje, plik, new[] { "mx1", "mx2" }, new[] { "12.5", "2" });

            string[] linie = File.ReadAllLines(plik, Encoding.Default);
            // The layout is the leading lines, a blank line, the header, one ToString line per
            // item and another blank line. The last two lines end in ";value", and what precedes
            // the semicolon is not checked.
            Assert.Equal(new[] { "mx1", "mx2", "", "Nazwa;Wartosc", "A;10", "B;2.5", "" }, linie.Take(7));
            Assert.EndsWith(";12.5", linie[7]);
            Assert.EndsWith(";2", linie[8]);
            Assert.Equal(9, linie.Length);
            // A null list throws, while an empty list leaves an empty file.
            Assert.Throws<Exception>(() => new Exporter().ExportToCsv(null, plik));
            new Exporter().ExportToCsv(new Pozycja[0], plik);
            Assert.Empty(File.ReadAllLines(plik, Encoding.Default));
        }

        [Fact]
        public void Exporter_ExportToXlsx_TytulNaglowekDaneIStopka()
        {
            string plik = Path.Combine(katalog, "e.xlsx");
            new Exporter().ExportToXlsx(pozycje, plik, "Zestawienie", new[] { "mx1" }, new[] { "12.5", "2" });

            using (var wb = new XLWorkbook(plik))
            {
                IXLWorksheet arkusz = wb.Worksheet("Zestawienie");
                // RowsUsed and CellsUsed skip blank rows and cells, so only filled content is
                // compared.
                string[][] wiersze = arkusz.RowsUsed()
                    .Select(r => r.CellsUsed().Select(c => c.GetString()).ToArray()).ToArray();
                Assert.Equal("Zestawienie", arkusz.Cell(1, 1).GetString());
                Assert.Equal(new[] { new[] { "Zestawienie" }, new[] { "mx1" }, new[] { "Nazwa", "Wartosc" }, new[] { "A", "10" }, new[] { "B", "2.5" } },
                    wiersze.Take(5));
                // The footer values form the last used row.
                Assert.Equal(new[] { "12.5", "2" }, wiersze.Last());
            }

            // A colon is dropped from the sheet name; an empty list still gives the workbook.
            new Exporter().ExportToXlsx(new Pozycja[0], plik, "Zestawienie 01:2021");
            using (var wb = new XLWorkbook(plik))
                Assert.Equal("Zestawienie 01:2021", wb.Worksheet("Zestawienie 012021").Cell(1, 1).GetString());
        }

        [Fact]
        public void WriteToCsvFile_NazwyKolumnIWartosciWCudzyslowach()
        {
            string plik = Path.Combine(katalog, "t.csv");
            var t = new DataTable();
            t.Columns.Add("Kod");
            t.Columns.Add("Ilosc", typeof(int));
            t.Rows.Add("A1", 5);
            t.Rows.Add("B;2", 0);
            t.Rows.Add("C\"3", 1);
            // Fields are separated by commas and every value is quoted, numbers included, with
            // inner quotes doubled. Header names stay unquoted, and a semicolon inside a value
            // stays within the quotes.
            t.WriteToCsvFile(plik);

            Assert.Equal(new[] { "Kod,Ilosc", "\"A1\",\"5\"", "\"B;2\",\"0\"", "\"C\"\"3\",\"1\"" }, File.ReadAllLines(plik));
        }
    }
}
