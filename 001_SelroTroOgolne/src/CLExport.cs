/*
 * Writes one or more DataSets to disk, either as a SpreadsheetML XML workbook or as a
 * semicolon-separated text file, or only works out the target path for such a file. The public
 * methods first choose the file name. In a terminal-server session they use FmNazwaPliku and the
 * reports directory; otherwise they use a SaveFileDialog or the caller's name directly. They then
 * pass the DataSets to ExportDoExcela or ExportDoCsv, which walk every table's DefaultView row by
 * row and choose each cell's output from the runtime type of its value. The public string fields
 * are spliced unescaped into the XML, so they must hold valid markup before ExportExcel is called.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Security;
using ClosedXML.Excel;

namespace SelroTro.Ogolne
{
    /// <summary>
    /// Holds the style fragments and the path switch used by an export; no method here assigns
    /// these fields, so one instance can serve several exports with the same settings.
    /// </summary>
    public class CLExport
    {
        #region ----------------------- zmienne -------------------
        #region ------------------- domyślna czcionka dla Excela -------------
        /// <summary>
        /// Raw SpreadsheetML fragment placed inside the Default style of every workbook; it is not
        /// escaped, so it must be a well-formed Font element.
        /// </summary>
        public string DefaultFont = "<Font/>\r\n ";
        #endregion
        #region ------- domyślny format dla pola typu Date --------------------
        /// <summary>
        /// Raw fragment used as the whole body of the DateLiteral style that every DateTime cell
        /// gets; changing it changes how dates display, not the value written.
        /// </summary>
        public string DefaultDateFormat = "<NumberFormat ss:Format=\"yyyy/mm/dd;@\"/>\r\n ";
        #endregion
        #region ------------ opis kolumn w Excelu -------------
        /// <summary>
        /// Markup written as-is right after each DataSet worksheet's opening Table tag, before any
        /// row; when empty, a blank line is written. Sheets opened by the row limit in
        /// ExportDoExcela do not get it.
        /// </summary>
        public string Kolumny = "";
        #endregion
        #region ---  indywidualny kolor nagłówka tabeli ------
        /// <summary>
        /// Markup inserted into the BoldColumn style of column header cells, ahead of its Font
        /// element; empty leaves only the centred bold font.
        /// </summary>
        public string KolorNaglowka = "";
        #endregion
        #region --- indwyidualna ramka nagłówka tabeli ---
        /// <summary>
        /// Inserted right after KolorNaglowka inside BoldColumn; empty adds nothing.
        /// </summary>
        public string RamkaNaglowka = "";
        #endregion
        #region --------- ignorowanie domyślnej ścieżki ----
        /// <summary>
        /// powoduje, że domyślna ścieżka raportów jest ignorowana
        /// </summary>
        public bool IgnorujSciezke; // = false
        #endregion
        #endregion


        #region ---------- Weryfikacja nazwy pliku i arkusza -------------

        /// <summary>
        /// Strips every character that Path.GetInvalidFileNameChars reports, one character at a
        /// time, so "Raport:Q1?" becomes "RaportQ1". Path separators are in that set, so a name
        /// carrying a folder loses its separators, not its folder. A null name fails at the first
        /// Replace.
        /// </summary>
        private static string WeryfikujNazwePliku(string fileName)
        {
            return Path.GetInvalidFileNameChars().Aggregate(fileName, (current, c) => current.Replace(c.ToString(), string.Empty));
        }

        /// <summary>
        /// Spreadsheet sheet names may not contain \ / ? * [ ] : and are limited to 31 characters. A
        /// 40-character title keeps its first 31 characters. The result is escaped for an XML attribute.
        /// </summary>
        private static string WeryfikujNazweArkusza(string nazwaArkusza)
        {
            // For example "Q1/Q2 [net]" becomes "Q1Q2 net".
            const string bledneZnakiWNazwie = @"\/?*[]:";
            nazwaArkusza = bledneZnakiWNazwie.Aggregate(nazwaArkusza, (current, c) => current.Replace(c.ToString(), string.Empty));
            if (nazwaArkusza.Length > 31)
                nazwaArkusza = nazwaArkusza.Substring(0, 31);
            // Checked after cutting, so a name made only of removed characters or spaces falls
            // back to Arkusz1.
            if (nazwaArkusza.Trim().Length == 0)
                nazwaArkusza = "Arkusz1";
            // Escaping comes after the 31-character cut, so an ampersand counts as one character
            // even though it is written as &amp;.
            return SecurityElement.Escape(nazwaArkusza);
        }

        #endregion

        #region ------------------------- ExportExcel --------------

        /// <summary>
        /// Exports the DataSets as a SpreadsheetML workbook with the extension formatExcela.
        /// fileName is a bare name without extension when a dialog or the reports path is used, and
        /// a full path otherwise. On the non-terminal path only IOException is caught, so other
        /// failures from ExportDoExcela reach the caller.
        /// </summary>
        public void ExportExcel(DataSet[] dsLista, string fileName, bool OtworzOknoZapisu, string formatExcela)
        {
            string nazwaPliku = "";
            // The backslash is appended even when SciezkaRaportow is empty, so this string is
            // never empty.
            string aktywnyKatalog = CLOgolne.SciezkaRaportow + "\\";

            #region ----------------- Terminal Server ------------------------
            // In a terminal-server session no SaveFileDialog is shown. The name from FmNazwaPliku
            // is always placed in the reports directory, OtworzOknoZapisu and IgnorujSciezke are
            // not consulted, and the file is never opened afterwards.
            if (SystemInformation.TerminalServerSession)
            {
                FmNazwaPliku fmNazwaPliku = new FmNazwaPliku(formatExcela, "");

                if (!string.IsNullOrEmpty(fileName)) fmNazwaPliku.UstawNazwePliku(fileName);

                if (fmNazwaPliku.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // For example, the name Obroty with formatExcela "xml" and reports path
                        // C:\Raporty gives C:\Raporty\Obroty.xml. Any exception, including an
                        // unsupported cell type, ends in the error box.
                        ExportDoExcela(dsLista, aktywnyKatalog + fmNazwaPliku.NazwaPliku + "." + formatExcela);
                        MessageBox.Show("Export zakończony pomyślnie", "MotoBiznes", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception e)
                    { MessageBox.Show("Błąd " + e.Message.ToString()); }
                }
            }

            #endregion

            else
            {
                if (OtworzOknoZapisu)
                {
                    // Invalid file name characters are removed only on this dialog path; the
                    // direct path below uses fileName unchanged.
                    fileName = WeryfikujNazwePliku(fileName);

                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.RestoreDirectory = true;
                    saveFileDialog.Filter = "Excel files (*." + formatExcela + ")|*." + formatExcela;
                    if (aktywnyKatalog.Length > 0)
                        saveFileDialog.InitialDirectory = aktywnyKatalog;
                    if (fileName.Length > 0)
                        saveFileDialog.FileName = fileName;
                    // Cancelling returns without writing anything or showing a message.
                    if (saveFileDialog.ShowDialog() != DialogResult.OK)
                        return;

                    nazwaPliku = saveFileDialog.FileName;
                }
                else
                {
                    // The reports directory and extension are added only when IgnorujSciezke is
                    // false, the global UwzglednijDomyslnaSciezke switch is on and a name was
                    // given; otherwise fileName is used exactly as passed, with no extension. An
                    // empty name then reaches StreamWriter, whose ArgumentException is not an
                    // IOException and so is not handled below.
                    if (!IgnorujSciezke && CLOgolne.UwzglednijDomyslnaSciezke && fileName.Length > 0)
                        nazwaPliku = aktywnyKatalog + fileName + "." + formatExcela;
                    else
                        nazwaPliku = fileName;
                }

                try
                {
                    ExportDoExcela(dsLista, nazwaPliku);
                }
                catch (IOException)
                {
                    // Every IOException, such as a missing folder or a file held by another
                    // program, gets this same in-use message, and the method returns before the
                    // open prompt.
                    MessageBox.Show("Brak dostępu do pliku " + nazwaPliku +
                                    "\nPlik jest aktualnie używany przez inna aplikację", "MotoBiznes",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The offer to open the file appears only after a dialog-based save; a direct-path
                // export finishes silently.
                if (OtworzOknoZapisu && MessageBox.Show("Export zakończony pomyślnie \nCzy otworzyć plik w Microsoft Office Excel ?", "MotoBiznes", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    // A failure to start the file is only reported; the export itself has already
                    // been written.
                    try { new Process { StartInfo = { FileName = nazwaPliku } }.Start(); }
                    catch (Exception e) { MessageBox.Show(e.Message.ToString()); }
                }
            }
        }




        #endregion


        #region ------------------------------ ExportCSV --------------

        /// <summary>
        /// Same flow as ExportExcel but with a fixed csv extension. The save dialog name here is
        /// also passed through WeryfikujNazwePliku.
        /// </summary>
        public void ExportCsv(DataSet[] dsLista, string fileName, bool OtworzOknoZapisu)
        {
            string nazwaPliku = "";
            string aktywnyKatalog = CLOgolne.SciezkaRaportow + "\\";

            #region ------------- Terminal Server -------------
            if (SystemInformation.TerminalServerSession)
            {
                FmNazwaPliku fmNazwaPliku = new FmNazwaPliku("csv", "");

                if (!string.IsNullOrEmpty(fileName)) fmNazwaPliku.UstawNazwePliku(fileName);



                if (fmNazwaPliku.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // Any exception from ExportDoCsv, including an unsupported cell type, is
                        // shown as an error box instead of propagating.
                        ExportDoCsv(dsLista, aktywnyKatalog + fmNazwaPliku.NazwaPliku + ".csv");
                        MessageBox.Show("Export zakończony pomyślnie", "ProfiBiznes", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception e)
                    { MessageBox.Show("Błąd " + e.Message.ToString()); }
                }
            }
            #endregion

            else
            {
                if (OtworzOknoZapisu)
                {
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.RestoreDirectory = true;
                    saveFileDialog.Filter = "Excel files (*.csv)|*.csv";
                    if (aktywnyKatalog.Length > 0)
                        saveFileDialog.InitialDirectory = aktywnyKatalog;
                    if (fileName.Length > 0)
                        saveFileDialog.FileName = WeryfikujNazwePliku(fileName);

                    if (saveFileDialog.ShowDialog() != DialogResult.OK)
                        return;

                    nazwaPliku = saveFileDialog.FileName;
                }
                else
                {

                    // The reports directory and .csv are added only when IgnorujSciezke is off,
                    // the global switch is on and fileName is not empty; otherwise fileName is the
                    // full path.
                    if (!IgnorujSciezke && CLOgolne.UwzglednijDomyslnaSciezke && fileName.Length > 0)
                        nazwaPliku = aktywnyKatalog + fileName + ".csv";
                    else
                        nazwaPliku = fileName;
                }

                try
                {
                    // Only IOException is handled here; other exceptions leave the method.
                    ExportDoCsv(dsLista, nazwaPliku);
                }
                catch (IOException)
                {
                    MessageBox.Show("Brak dostępu do pliku " + nazwaPliku +
                                    "\nPlik jest aktualnie używany przez inna aplikację", "ProfiBiznes",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (OtworzOknoZapisu && MessageBox.Show("Export zakończony pomyślnie \nCzy otworzyć plik w Microsoft Office Excel ?", "ProfiBiznes", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    try { new Process { StartInfo = { FileName = nazwaPliku } }.Start(); }
                    catch (Exception e) { MessageBox.Show(e.Message.ToString()); }
                }
            }
        }





        #endregion



        #region ---------------- Export_SciezkaCSV ------------------

        /// <summary>
        /// Works out a csv target path without writing anything, following the choices ExportCsv
        /// makes, and returns null when the user cancels or, in a terminal-server session, when no
        /// reports directory is set. The caller writes the file at the returned path.
        /// </summary>
        public string Export_SciezkaCSV(string fileName, bool OtworzOknoZapisu)
        {
            string nazwaPliku = "";
            string aktywnyKatalog = CLOgolne.SciezkaRaportow + "\\";
            #region ------------------ Terminal Server ------------------

            if (SystemInformation.TerminalServerSession)
            {
                // The check uses SciezkaRaportow itself, because aktywnyKatalog always holds at
                // least the appended backslash. The error is raised through CLKomunikaty before
                // any dialog is shown.
                if (string.IsNullOrEmpty(CLOgolne.SciezkaRaportow))
                {
                    var komunikaty = new CLKomunikaty();
                    komunikaty.Blad(1202);
                    return null;
                }

                FmNazwaPliku fmNazwaPliku = new FmNazwaPliku("csv", "");

                if (!string.IsNullOrEmpty(fileName)) fmNazwaPliku.UstawNazwePliku(fileName);

                // OK returns the reports directory plus the entered name and .csv; any other
                // dialog result returns null.
                if (fmNazwaPliku.ShowDialog() == DialogResult.OK)
                    return aktywnyKatalog + fmNazwaPliku.NazwaPliku + ".csv";

                else
                    return null;
            }
            #endregion

            else
            {
                if (OtworzOknoZapisu)
                {
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.RestoreDirectory = true;
                    saveFileDialog.Filter = "Excel files (*.csv)|*.csv";
                    if (aktywnyKatalog.Length > 0)
                        saveFileDialog.InitialDirectory = aktywnyKatalog;
                    if (fileName.Length > 0)
                        saveFileDialog.FileName = WeryfikujNazwePliku(fileName);

                    if (saveFileDialog.ShowDialog() != DialogResult.OK)
                        return null;

                    nazwaPliku = saveFileDialog.FileName;
                }
                else
                {
                    // Unlike ExportCsv, this branch does not look at IgnorujSciezke; the reports
                    // directory is added whenever the global switch is on and fileName is not
                    // empty.
                    if (CLOgolne.UwzglednijDomyslnaSciezke && fileName.Length > 0)
                    {
                        nazwaPliku = aktywnyKatalog + fileName + ".csv";
                    }
                    else
                    {
                        nazwaPliku = fileName;
                    }
                }

            }
            // An empty fileName on the direct path comes back as an empty string, not null.
            return nazwaPliku;
        }


        #endregion



        #region ------------------------------------------ ExportDoExcela ----------

        /// <summary>
        /// Writes the whole workbook in one pass. It writes the style block, then a worksheet for
        /// each DataSet with an optional title. For each table it adds an optional title row, an
        /// optional header row, the data rows and an empty separator row. The data-row count runs
        /// across all DataSets, and every 64000th data row opens a new worksheet named Arkusz
        /// followed by a running number.
        /// </summary>
        private void ExportDoExcela(DataSet[] dsLista, string nazwaPliku)
        {

            // Opening with only a path overwrites any existing file; a locked file raises
            // IOException here, before anything is written, which is what the callers catch.
            StreamWriter plikWynikowy = new StreamWriter(nazwaPliku);

            // Every cell below refers to one of these style IDs, so renaming an ID here means
            // changing the matching StyleID strings too; the four public fragments are
            // concatenated in raw.
            string init = "<xml version>\r\n <Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\"\r\n" +
                "xmlns:o=\"urn:schemas-microsoft-com:office:office\"\r\n xmlns:x=\"urn:schemas-microsoft-com:office:excel\"\r\n xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">\r\n" +
                " <Styles>\r\n <Style ss:ID=\"Default\" ss:Name=\"Normal\">\r\n <Alignment ss:Vertical=\"Bottom\"/>\r\n <Borders/> \r\n " +
                DefaultFont + "<Interior/>\r\n <NumberFormat/>\r\n <Protection/>\r\n" +
                " </Style>\r\n " +
                "<Style ss:ID=\"Tytul\">\r\n <Font x:Family=\"Swiss\" ss:Bold=\"1\" ss:Size=\"12\"/>\r\n </Style>\r\n " +
                "<Style ss:ID=\"Naglowek\">\r\n <Font x:Family=\"Swiss\" ss:Bold=\"1\" ss:Size=\"10\"/>\r\n </Style>\r\n " +
                "<Style ss:ID=\"Naglowek1\">\r\n <Font x:Family=\"Swiss\" ss:Bold=\"1\" ss:Underline=\"Single\" ss:Size=\"11\"/>\r\n </Style>\r\n " +
                "<Style ss:ID=\"BoldColumn\">\r\n <Alignment ss:Horizontal=\"Center\" ss:Vertical=\"Bottom\"/>\r\n " +
                KolorNaglowka + RamkaNaglowka + "<Font x:Family=\"Swiss\" ss:Bold=\"1\"/>\r\n </Style>\r\n " +
                "<Style ss:ID=\"StringLiteral\">\r\n <NumberFormat ss:Format=\"@\"/>\r\n </Style>\r\n " +
                "<Style ss:ID=\"Decimal\">\r\n <NumberFormat ss:Format=\"Fixed\"/>\r\n </Style>\r\n " +
                "<Style ss:ID=\"Integer\">\r\n <NumberFormat ss:Format=\"0\"/>\r\n </Style>\r\n " +
                "<Style ss:ID=\"DateLiteral\">\r\n " + DefaultDateFormat + "</Style>\r\n </Styles>\r\n ";

            // x counts data rows since the last sheet switch and is not reset per DataSet or
            // table; y numbers the extra sheets, so the first one is Arkusz2.
            int x = 0;
            int y = 1;

            plikWynikowy.Write(init);



            foreach (var dataSet in dsLista)
            {
                // Each DataSet gets its own worksheet, named from DataSetName after
                // WeryfikujNazweArkusza cleans it.
                plikWynikowy.WriteLine("<Worksheet ss:Name=\"" + WeryfikujNazweArkusza(dataSet.DataSetName) + "\">");
                plikWynikowy.WriteLine("<Table>");

                plikWynikowy.WriteLine(Kolumny);

                // A non-blank DataSetName is also written as a bold title cell followed by an
                // empty row; a blank name skips both, while the sheet is still named Arkusz1.
                if (dataSet.DataSetName.Trim() != "")
                {
                    plikWynikowy.WriteLine("<Row>");

                    plikWynikowy.Write("<Cell ss:StyleID=\"Tytul\"><Data ss:Type=\"String\">");
                    plikWynikowy.WriteLine(SecurityElement.Escape(dataSet.DataSetName));
                    plikWynikowy.WriteLine("</Data></Cell>");
                    plikWynikowy.WriteLine("</Row>");
                    plikWynikowy.WriteLine("<Row>");
                    plikWynikowy.WriteLine("</Row>");
                }

                // All tables of one DataSet share its worksheet and follow one another downwards.
                foreach (DataTable t in dataSet.Tables)
                {
                    #region --------------- tytuł tabeli 1/n  -------------
                    // Header and title text is escaped, so names containing < or & are written to
                    // the XML as entities.
                    if (t.Prefix == TypDanychExport.DANE_ZN.ToString())
                    {
                        plikWynikowy.WriteLine("<Row>");
                        plikWynikowy.Write("<Cell ss:StyleID=\"Naglowek1\"><Data ss:Type=\"String\">");
                        plikWynikowy.WriteLine(SecurityElement.Escape(t.TableName));
                        plikWynikowy.WriteLine("</Data></Cell>");
                        plikWynikowy.WriteLine("</Row>");
                    }
                    #endregion

                    #region ------------- wiersz nagłówkowy tabeli ----------------
                    // DANE_ZN tables get the table name as an underlined title above this header,
                    // DANE_BN tables get only the header, and any other Prefix, NAGLOWEK included,
                    // starts directly with data.
                    if (t.Prefix == TypDanychExport.DANE_ZN.ToString() || t.Prefix == TypDanychExport.DANE_BN.ToString())
                    {
                        plikWynikowy.WriteLine("<Row>");
                        foreach (DataColumn dc in t.Columns)
                        {
                            plikWynikowy.Write("<Cell ss:StyleID=\"BoldColumn\"><Data ss:Type=\"String\">");
                            plikWynikowy.Write(SecurityElement.Escape(dc.ColumnName));
                            plikWynikowy.WriteLine("</Data></Cell>");
                        }
                        plikWynikowy.WriteLine("</Row>");
                    }

                    #endregion

                    #region ------------- dane tabelaryczne -----------------------
                    // Rows come from DefaultView, so its current sort and RowFilter decide which
                    // rows appear and in what order.
                    foreach (DataRowView drw in t.DefaultView)
                    {
                        var stringCellValue = "";
                        x++;
                        // The row that brings x to 64000 closes the current sheet, opens the next
                        // one and is written there. The first sheet therefore holds 63999 data
                        // rows and each later one up to 64000. Title, header and separator rows
                        // are not counted, and the new sheet gets neither Kolumny nor a header
                        // row.
                        if (x == 64000)
                        {
                            x = 0;
                            y++;
                            plikWynikowy.WriteLine("</Table>");
                            plikWynikowy.WriteLine(" </Worksheet>");
                            plikWynikowy.WriteLine("<Worksheet ss:Name=\"Arkusz" + y.ToString() + "\">");
                            plikWynikowy.WriteLine("<Table>");
                        }

                        plikWynikowy.WriteLine("<Row>");
                        foreach (DataColumn dc in t.Columns)
                        {
                            // Style and Data type come from the runtime type of the value, not the
                            // column's DataType, so a DBNull in any column is handled cell by
                            // cell.
                            Type tt = drw[dc.Ordinal].GetType();

                            switch (tt.ToString())
                            {
                                case "System.String":
                                {
                                    // Angle brackets become square brackets so the text cannot
                                    // break the XML. For example, "<1>" is written as "[1]". An
                                    // ampersand is written as an entity.
                                    stringCellValue = drw[dc.Ordinal].ToString().Trim().Replace(
                                        ">", "]").Replace("<", "[").Replace("&", "&amp;");
                                    // Only string cells look at the NAGLOWEK prefix; numbers and
                                    // dates in such a table keep their usual styles.
                                    if (t.Prefix == TypDanychExport.NAGLOWEK.ToString())
                                    {
                                        plikWynikowy.Write("<Cell ss:StyleID=\"Naglowek\"><Data ss:Type=\"String\">");
                                    }
                                    else
                                    {
                                        plikWynikowy.Write("<Cell ss:StyleID=\"StringLiteral\"><Data ss:Type=\"String\">");
                                    }

                                    plikWynikowy.Write(stringCellValue);
                                    plikWynikowy.WriteLine("</Data></Cell>");
                                    break;
                                }
                                // Nulls become empty string cells, so every row keeps one cell per
                                // column.
                                case "System.DBNull":
                                {
                                    plikWynikowy.Write("<Cell ss:StyleID=\"StringLiteral\"><Data ss:Type=\"String\">");
                                    plikWynikowy.Write("");
                                    plikWynikowy.WriteLine("</Data></Cell>");
                                    break;
                                }
                                // Booleans are written as the text True or False, not as a
                                // spreadsheet boolean.
                                case "System.Boolean":
                                {
                                    plikWynikowy.Write("<Cell ss:StyleID=\"StringLiteral\"><Data ss:Type=\"String\">");
                                    plikWynikowy.Write(drw[dc.Ordinal].ToString());
                                    plikWynikowy.WriteLine("</Data></Cell>");
                                    break;
                                }
                                case "System.DateTime":
                                {
                                    DateTime cellDateTime = (System.DateTime)drw[dc.Ordinal];
                                    string dataSkomp = "";
                                    // Built by hand into the form SpreadsheetML expects,
                                    // independent of culture. The year is written unpadded, and
                                    // month 3, day 7, 9:05:03 then give "-03-07T09:05:03.000".
                                    // Milliseconds are always written as zero.
                                    dataSkomp = cellDateTime.Year.ToString()
                                        + "-" +
                                        (cellDateTime.Month < 10 ? "0" + cellDateTime.Month : cellDateTime.Month.ToString()) +
                                        "-" +
                                        (cellDateTime.Day < 10 ? "0" + cellDateTime.Day : cellDateTime.Day.ToString())
                                        + "T" +
                                        (cellDateTime.Hour < 10 ? "0" + cellDateTime.Hour : cellDateTime.Hour.ToString())
                                        + ":" +
                                        (cellDateTime.Minute < 10
                                             ? "0" + cellDateTime.Minute
                                             : cellDateTime.Minute.ToString())
                                        + ":"
                                        + (cellDateTime.Second < 10
                                               ? "0" + cellDateTime.Second
                                               : cellDateTime.Second.ToString()) + ".000";

                                    plikWynikowy.Write("<Cell ss:StyleID=\"DateLiteral\"><Data ss:Type=\"DateTime\">");
                                    plikWynikowy.Write(dataSkomp);
                                    plikWynikowy.WriteLine("</Data></Cell>");
                                    break;
                                }
                                // Whole numbers use the Integer style, which displays no decimal
                                // places.
                                case "System.Int16":
                                {
                                    plikWynikowy.Write("<Cell ss:StyleID=\"Integer\"><Data ss:Type=\"Number\">");
                                    plikWynikowy.Write(drw[dc.Ordinal].ToString());
                                    plikWynikowy.WriteLine("</Data></Cell>");
                                    break;
                                }
                                case "System.Int32":
                                {
                                    plikWynikowy.Write("<Cell ss:StyleID=\"Integer\"><Data ss:Type=\"Number\">");
                                    plikWynikowy.Write(drw[dc.Ordinal].ToString());
                                    plikWynikowy.WriteLine("</Data></Cell>");
                                    break;
                                }
                                case "System.Int64":
                                {
                                    plikWynikowy.Write("<Cell ss:StyleID=\"Integer\"><Data ss:Type=\"Number\">");
                                    plikWynikowy.Write(drw[dc.Ordinal].ToString());
                                    plikWynikowy.WriteLine("</Data></Cell>");
                                    break;
                                }
                                case "System.Byte":
                                {
                                    plikWynikowy.Write("<Cell ss:StyleID=\"Integer\"><Data ss:Type=\"Number\">");
                                    plikWynikowy.Write(drw[dc.Ordinal].ToString());
                                    plikWynikowy.WriteLine("</Data></Cell>");
                                    break;
                                }
                                // Single values also get the Integer style, so they display with
                                // no decimal places.
                                case "System.Single":
                                {
                                    plikWynikowy.Write("<Cell ss:StyleID=\"Integer\"><Data ss:Type=\"Number\">");
                                    plikWynikowy.Write(drw[dc.Ordinal].ToString());
                                    plikWynikowy.WriteLine("</Data></Cell>");
                                    break;
                                }
                                // ToString follows the current culture, so a comma separator is
                                // turned into the dot that SpreadsheetML needs: 1234,5 becomes
                                // 1234.5. The Fixed format then displays two decimals.
                                case "System.Decimal":
                                {
                                    plikWynikowy.Write("<Cell ss:StyleID=\"Decimal\"><Data ss:Type=\"Number\">");
                                    plikWynikowy.Write(drw[dc.Ordinal].ToString().Replace(',', '.'));
                                    plikWynikowy.WriteLine("</Data></Cell>");
                                    break;
                                }
                                case "System.Double":
                                {
                                    plikWynikowy.Write("<Cell ss:StyleID=\"Decimal\"><Data ss:Type=\"Number\">");
                                    plikWynikowy.Write(drw[dc.Ordinal].ToString().Replace(',', '.'));
                                    plikWynikowy.WriteLine("</Data></Cell>");
                                    break;
                                }
                                // Any other runtime type, such as Guid or byte[], aborts the
                                // export with an exception naming that type.
                                default:
                                    throw new Exception(tt.ToString() + " not handled.");
                            }

                        }
                        plikWynikowy.WriteLine("</Row>");
                    }


                    #endregion

                    // An empty row separates consecutive tables and also follows the last one.
                    plikWynikowy.WriteLine("<Row>");
                    plikWynikowy.WriteLine("</Row>");

                }

                plikWynikowy.WriteLine("</Table>");
                plikWynikowy.WriteLine(" </Worksheet>");
            }

            // Closing flushes the buffered text; the file is complete only after this.
            plikWynikowy.WriteLine("</Workbook>");
            plikWynikowy.Close();
            plikWynikowy.Close();
            plikWynikowy = null;
        }
        #endregion

        #region ------------------------------- ExportDoCsv ---------------

        /// <summary>
        /// Writes all tables of all DataSets one after another into a single semicolon-separated
        /// file, with no titles or blank lines between tables. A header line of raw column names is
        /// written only for DANE_ZN and DANE_BN tables. Each DefaultView row becomes one line, and
        /// each field follows the type rules below.
        /// </summary>
        private void ExportDoCsv(DataSet[] dsLista, string nazwaPliku)
        {
            // Encoding.UTF8 writes a byte order mark at the start; append is false, so an existing
            // file is overwritten.
            StreamWriter plikWynikowy = new StreamWriter(nazwaPliku, false, Encoding.UTF8);

            foreach (var dataSet in dsLista)
            {

                foreach (DataTable t in dataSet.Tables)
                {
                    #region ------------- wiersz nagłówkowy tabeli ----------------
                    if (t.Prefix == TypDanychExport.DANE_ZN.ToString() || t.Prefix == TypDanychExport.DANE_BN.ToString())
                    {
                        string wiersz = "";
                        foreach (DataColumn dc in t.Columns)
                        {
                            wiersz += dc.ColumnName + ";";
                        }
                        // Drops the trailing separator: columns a, b and c give "a;b;c;" and then
                        // "a;b;c". A table with no columns writes an empty line.
                        if (wiersz.Length > 0)
                            wiersz = wiersz.Substring(0, wiersz.Length - 1);

                        #region ---------- zapis wiersza nagłówkowego ---------------
                        plikWynikowy.WriteLine(wiersz);
                        #endregion
                    }

                    #endregion


                    #region ------------- dane tabelaryczne -----------------------
                    // DefaultView again decides which rows appear and in what order.
                    foreach (DataRowView drw in t.DefaultView)
                    {
                        string wiersz = "";
                        foreach (DataColumn dc in t.Columns)
                        {
                            Type tt = drw[dc.Ordinal].GetType();
                            string pole = "";
                            switch (tt.ToString())
                            {
                                case "System.String":
                                    // A value that contains ;, a line break or a quote is quoted,
                                    // and its quotes are doubled.
                                    pole = drw[dc.Ordinal].ToString();
                                    if (pole.IndexOfAny(new[] { ';', '\n', '\r', '"' }) >= 0)
                                        pole = "\"" + pole.Replace("\"", "\"\"") + "\"";
                                    break;
                                case "System.DateTime":
                                    DateTime dt = (System.DateTime)drw[dc.Ordinal];
                                    // Only the date part is kept, in the current culture's short
                                    // format; the time is dropped.
                                    pole = dt.ToShortDateString();
                                    break;
                                case "System.Boolean":
                                    pole = drw[dc.Ordinal].ToString();
                                    break;
                                case "System.Int16":
                                    pole = drw[dc.Ordinal].ToString();
                                    break;
                                case "System.Int32":
                                    pole = drw[dc.Ordinal].ToString();
                                    break;
                                case "System.Int64":
                                    pole = drw[dc.Ordinal].ToString();
                                    break;
                                case "System.Byte":
                                    pole = drw[dc.Ordinal].ToString();
                                    break;
                                case "System.Single":
                                    pole = drw[dc.Ordinal].ToString();
                                    break;
                                case "System.Decimal":
                                    // Decimal is written with the current culture's separator as
                                    // it is.
                                    pole = drw[dc.Ordinal].ToString();
                                    break;
                                case "System.Double":
                                    // For Double a comma separator becomes a dot, so 2,5 is
                                    // written as 2.5.
                                    pole = drw[dc.Ordinal].ToString().Replace(',', '.');
                                    break;
                                // DBNull gives an empty field, so the line keeps its column count.
                                case "System.DBNull":
                                    pole = "";
                                    break;
                                // An unsupported runtime type stops the export with an exception
                                // naming that type.
                                default:
                                    throw new Exception(tt.ToString() + " not handled.");
                            }
                            wiersz += pole + ";";
                        }
                        if (wiersz.Length > 0)
                            wiersz = wiersz.Substring(0, wiersz.Length - 1);

                        #region ------------- zapis pojedynczego wiersza danych -------
                        plikWynikowy.WriteLine(wiersz);
                        #endregion
                    }


                    #endregion
                }
            }
            // Closing flushes the output; the file may be incomplete until then.
            plikWynikowy.Close();
        }
        #endregion
    }
}
