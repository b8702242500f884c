/*
 * Checks CLEksport's grid exports from start to finish. DataSets go to .xlsx through a save dialog
 * and to HTML-based .xls. DataTables and EksportCSV rows go to semicolon-separated CSV. An object
 * is serialized to XML and read back through CLImport. Each test instance works in its own
 * temporary folder, made in the constructor and deleted in Dispose. Dialog-driven paths run on an
 * STA thread through Okna.NaWatkuSTA, and Okna.Obsluz and Okna.Zamknij answer the windows as they
 * appear. The "Okna" xUnit collection keeps these tests from running in parallel with the rest of
 * that collection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ClosedXML.Excel;
using SelroTro.ObiektyDanych;
using SelroTro.Ogolne;
using Xunit;

namespace SelroTro.Tests
{
    /// <summary>
    /// Part 002's grid export (CLEksport, EksportCSV) and XML files read back through CLImport.
    /// </summary>
    [Collection("Okna")]
    public class CLEksportTests : IDisposable
    {
        /// <summary>
        /// A fresh GUID in the folder name keeps separate runs apart, and the recursive delete in
        /// Dispose removes every file an export wrote there.
        /// </summary>
        private readonly string katalog = Path.Combine(Path.GetTempPath(), "selrotro-" + Guid.NewGuid().ToString("N"));

        public CLEksportTests()
        {
            Directory.CreateDirectory(katalog);
        }

        public void Dispose()
        {
            Directory.Delete(katalog, true);
        }

        /// <summary>
        /// The values test escaping: "&lt;A&gt;" checks markup handling and "B;C" holds the CSV
        /// separator. Prefix carries a TypDanychExport name that the sheet export reads. In the
        /// assertions below, the DANE_ZN table gets a title row with its table name and the DANE_BN
        /// table does not.
        /// </summary>
        private static DataTable Sprzedaz(string prefiks)
        {
            var t = new DataTable("Sprzedaz") { Prefix = prefiks };
            t.Columns.Add("Nazwa", typeof(string));
            t.Columns.Add("Ilosc", typeof(int));
            t.Rows.Add("<A>", 3);
            t.Rows.Add("B;C", 1);
            return t;
        }

        [Fact]
        public void EksportujDoExcela_XlsxWybranyWOknieZapisuIXls()
        {
            var raport = new DataSet("Raport");
            raport.Tables.Add(Sprzedaz(TypDanychExport.DANE_ZN.ToString()));
            DataTable bezTytulu = Sprzedaz(TypDanychExport.DANE_BN.ToString());
            bezTytulu.TableName = "Zwroty";
            raport.Tables.Add(bezTytulu);
            // pytanie receives the text of the message box the handler answers with No, after it
            // types the path into the save dialog; the test only checks that such a question
            // appeared.
            string xlsx = Path.Combine(katalog, "raport.xlsx"), pytanie = null;
            Okna.NaWatkuSTA(() =>
            {
                using (var fmMain = new Form { Name = "FmMain" })
                using (Okna.Obsluz(f => { Okna.WpiszPlik(f, xlsx); Okna.Zamknij(DialogResult.No, p => pytanie = p.Text); }))
                {
                    fmMain.Show();
                    // With the dialog flag true, "raport" is only a suggestion and the file lands
                    // at the path typed into the dialog.
                    new CLEksport().EksportujDoExcela(new[] { raport }, "raport", true);
                }
            });
            Assert.NotNull(pytanie);
            using (var skoroszyt = new XLWorkbook(xlsx))
            {
                IXLWorksheet arkusz = skoroszyt.Worksheet("Raport");
                // Column A traced: row 1 is the DataSet name and row 2 is blank. Rows 3 to 6 hold
                // the ZN table's title, header and two data rows. Row 7 is a blank separator, and
                // row 8 starts the BN table with its header and no title.
                Assert.Equal(new[] { "Raport", "", "Sprzedaz", "Nazwa", "<A>", "B;C", "", "Nazwa", "<A>" }, Enumerable.Range(1, 9).Select(w => arkusz.Cell(w, 1).GetString()));
                // Column B of the first table: the header in row 4 and the integers 3 and 1 below
                // it, read back as text.
                Assert.Equal(new[] { "Ilosc", "3", "1" }, Enumerable.Range(4, 3).Select(w => arkusz.Cell(w, 2).GetString()));
            }

            string xls = Path.Combine(katalog, "raport.xls");
            // Without the dialog the path is used as given, and the .xls extension yields an HTML
            // table rather than a binary workbook.
            new CLEksport().EksportujDoExcela(new[] { raport }, xls, false);
            string html = File.ReadAllText(xls);
            // The table id is the DataSet name; header cells carry class "headline" with an x:fmla
            // attribute, text cells x:str and numbers x:num, and "<A>" is written as "[A]".
            Assert.Contains("<table border=\"1\" id=\"Raport\">", html);
            Assert.Contains("<td class=\"headline\" x:fmla=\": string\">Ilosc</td>", html);
            Assert.Contains("<td x:str>[A]</td>\r\n<td x:num>3</td>".Replace("\r\n", Environment.NewLine), html);

            // A bare file name goes into the working folder; a date cell holds the date alone.
            var daty = new DataSet("Daty");
            daty.Tables.Add().Columns.Add("Data", typeof(DateTime));
            daty.Tables[0].Rows.Add(new DateTime(2021, 3, 5, 9, 5, 7));
            // The working folder is process-wide, so it is restored in finally even if the export
            // throws.
            string roboczy = Environment.CurrentDirectory;
            try
            {
                Environment.CurrentDirectory = katalog;
                new CLEksport().EksportujDoExcela(new[] { daty }, "daty.xls", false);
            }
            finally
            {
                Environment.CurrentDirectory = roboczy;
            }
            // The cell has class "data" and the value is formatted as yyyy-MM-dd HH:mm:ss.
            Assert.Contains("<td class=\"data\">2021-03-05 09:05:07</td>", File.ReadAllText(Path.Combine(katalog, "daty.xls")));

            // A DataSet without a name goes to a numbered sheet with no title row.
            var bezNazwy = new DataSet(" ");
            // A name of a single space is treated as no name: the sheet is read by index, row 1
            // stays empty, and header and data follow.
            bezNazwy.Tables.Add(Sprzedaz(TypDanychExport.DANE_BN.ToString()));
            string numerowany = Path.Combine(katalog, "bez_nazwy.xlsx");
            new CLEksport().EksportujDoExcela(new[] { bezNazwy }, numerowany, false);
            using (var skoroszyt = new XLWorkbook(numerowany))
                Assert.Equal(new[] { "", "Nazwa", "<A>", "B;C" }, Enumerable.Range(1, 4).Select(w => skoroszyt.Worksheet(1).Cell(w, 1).GetString()));

            // A colon, not allowed in a sheet name, is dropped from it.
            var zDwukropkiem = new DataSet("Raport 1:2");
            zDwukropkiem.Tables.Add(Sprzedaz(TypDanychExport.DANE_BN.ToString()));
            // This writes over the file from the previous step, and the sheet name keeps the space
            // but loses the colon.
            new CLEksport().EksportujDoExcela(new[] { zDwukropkiem }, numerowany, false);
            using (var skoroszyt = new XLWorkbook(numerowany))
                Assert.Equal("Raport 12", skoroszyt.Worksheet(1).Name);

            // A column type the HTML sheet does not know stops the export; without the dialog the caller gets the error.
            raport.Tables[0].Columns.Add("Dane", typeof(byte[]));
            raport.Tables[0].Rows[0]["Dane"] = new byte[] { 1 };
            // The exception is of the base Exception type, and its message is the column type's
            // full name followed directly by "not handled".
            Assert.Equal("System.Byte[]not handled", Assert.Throws<Exception>(() => new CLEksport().EksportujDoExcela(new[] { raport }, xls, false)).Message);
        }

        [Fact]
        public void EksportujDoCSV_ZTabeliZWierszyIPrzezDelegaty()
        {
            var eksport = new CLEksport();
            // The "nowy" subfolder does not exist yet; EksportujDoCSV creates it.
            string zTabeli = Path.Combine(katalog, "nowy", "tabela.csv");
            eksport.EksportujDoCSV(Sprzedaz(""), zTabeli);
            // Every line, header included, ends with a trailing ';'. "<A>" stays unquoted, while
            // "B;C" is quoted because it contains the separator.
            Assert.Equal(new[] { "Nazwa;Ilosc;", "<A>;3;", "\"B;C\";1;" }, File.ReadAllLines(zTabeli, Encoding.Default));

            // NowyWiersz opens a row and the indexer sets a cell by column name. Columns appear in
            // first-use order (Data, Opis, Kod), and cells never set are written empty.
            var wiersze = new EksportCSV();
            wiersze.NowyWiersz();
            wiersze["Data"] = new DateTime(2021, 3, 5);
            wiersze["Opis"] = "a\"b";
            wiersze.NowyWiersz();
            wiersze["Data"] = new DateTime(2021, 3, 5, 7, 4, 9);
            wiersze["Kod"] = SqlString.Null;
            string zWierszy = Path.Combine(katalog, "wiersze.csv");
            Assert.True(eksport.EksportujDoCSV(wiersze, zWierszy, false));
            // A date at midnight is written as the date alone, while one with a time also gets
            // milliseconds. The embedded quote is doubled inside a quoted cell, and SqlString.Null
            // becomes an empty cell.
            Assert.Equal(new[] { "Data;Opis;Kod;", "2021-03-05;\"a\"\"b\";;", "2021-03-05 07:04:09.000;;;" }, File.ReadAllLines(zWierszy, Encoding.Default));
            // A value with a line break stays in one quoted cell.
            var zLinia = new EksportCSV();
            zLinia.NowyWiersz();
            zLinia["Opis"] = "a\nb";
            Assert.True(eksport.EksportujDoCSV(zLinia, zWierszy, false));
            Assert.Equal("Opis;" + Environment.NewLine + "\"a\nb\";" + Environment.NewLine, File.ReadAllText(zWierszy, Encoding.Default));
            // A path that cannot be written (a folder) is reported as false.
            Assert.False(eksport.EksportujDoCSV(wiersze, katalog, false));

            string zDelegatami = Path.Combine(katalog, "delegaty.csv");
            Okna.NaWatkuSTA(() =>
            {
                var postep = new FmProgress("CSV", 2, 1);
                // The delegate overload writes the header delegate's result, here name + ":" +
                // column count, then each row delegate's result as a whole line, with no separator
                // or quoting added.
                eksport.EksportujDoCsv(Sprzedaz(""), zDelegatami, "Sprzedaz", postep, (t, nazwa) => nazwa + ":" + t.Columns.Count, w => w["Nazwa"] + "|" + w["Ilosc"]);
                postep.Dispose();
            });
            Assert.Equal(new[] { "Sprzedaz:2", "<A>|3", "B;C|1" }, File.ReadAllLines(zDelegatami, Encoding.Default));
        }

        /// <summary>
        /// Public fields of several kinds for the XML round trip: a string with Polish letters and
        /// XML-special characters, a date, and a list whose order must survive.
        /// </summary>
        public class Ustawienia
        {
            public string Nazwa;
            public DateTime Data;
            public List<int> Numery = new List<int>();
        }

        [Fact]
        public void SerializujDoXML_DeserializujXMLWybranyWOknie()
        {
            string plik = Path.Combine(katalog, "ustawienia.xml");
            // With the last argument false the object is written straight to the given path, with
            // no dialog.
            new CLEksport().SerializujDoXML(new Ustawienia { Nazwa = "Łódź & <x>", Data = new DateTime(2020, 1, 2), Numery = { 3, 1 } }, plik, false);

            Ustawienia wczytane = null, anulowane = new Ustawienia();
            Okna.NaWatkuSTA(() =>
            {
                // A null name with the dialog flag set takes the file from the open dialog, filled
                // in by Okna.WpiszPlik.
                using (Okna.Obsluz(f => Okna.WpiszPlik(f, plik)))
                    new CLImport().DeserializujXML(null, true, out wczytane);
                // Cancelling the dialog sets the out argument to null, even though it held an
                // instance before the call.
                using (Okna.Zamknij(DialogResult.Cancel))
                    new CLImport().DeserializujXML("ustawienia.xml", true, out anulowane);
            });
            Assert.Equal(new object[] { "Łódź & <x>", new DateTime(2020, 1, 2), "3,1" }, new object[] { wczytane.Nazwa, wczytane.Data, string.Join(",", wczytane.Numery) });
            Assert.Null(anulowane);
        }
    }
}
