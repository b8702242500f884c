/*
 * Writes DataSet, DataTable and object data to Excel, CSV and XML files. Each public export first
 * resolves a target path and stores it in wsciezkaPliku before a writer uses it. The path comes
 * from a save dialog built from the filtry fragments, or from joining a given name with the
 * reports folder or, in a remote desktop session, the \\TSCLIENT\C\ client share. The extension
 * picks the Excel writer: HTML tables that Excel can open for .xls, or a ClosedXML workbook for
 * .xlsx. In both, each DataTable's Prefix, matched against TypDanychExport names, decides its
 * title row, header row and bold styling.
 */
using ClosedXML.Excel;
using SelroTro.Ogolne;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Klasa obsługująca eksport do wybranych formatów
    /// WERSJA 1
    /// </summary>
    public class CLEksport
    {
        /// <summary>
        /// metoda używana przy eksporcie do csv
        /// </summary>
        /// <returns>zwraca nazwy kolumn w formacie csv</returns>
        public delegate String DPrzygotujNaglowek(DataTable wiersz, string iTabelaDoEksportu);

        /// <summary>
        /// metoda używana przy eksporcie do csv
        /// </summary>
        /// <returns>zwraca dane z DataRow w formacie csv</returns>
        public delegate String DPrzygotujDaneEksportu(DataRow wiersz);

        /// <summary>
        /// Rozszerzenia plików, używane podczas zapisywania plików.
        /// </summary>
        public enum TypyPlikow
        {
            WSZYSTKIE_PLIKI, TXT, CSV, XLS, XLSX, XML
        }

        /// <summary>
        /// Maps each file type to a dialog filter fragment of the form "text|*.ext". The
        /// constructor adds all six enum members, so the lookup in ustawSciezkePliku finds every
        /// value.
        /// </summary>
        protected Dictionary<TypyPlikow, string> filtry;
        /// <summary>
        /// When this is false and CLOgolne.UwzglednijDomyslnaSciezke is true, a caller-given name
        /// in the non-dialog paths is prefixed with the reports folder before the remote session
        /// and directory checks are reached.
        /// </summary>
        public bool IgnorujSciezkeDomyslna = false; //W odpowiednich klasach można ustawić na true, o ile trzeba ignorować domyślne ścieżki
        public string DefaultFont = "Verdana"; //czcionka do używanie w html
        public string DefaultDateFormat = "yyyy-MM-dd HH:mm:ss"; //format daty do używania w html
        /// <summary>
        /// Written verbatim after each &lt;colgroup&gt; in the .xls HTML, so it must already be
        /// markup.
        /// </summary>
        public string Kolumny = String.Empty; //opcjonalnie można podać, szerokość kolumn w formacie html
        /// <summary>
        /// KolorNaglowka and RamkaNaglowka are joined straight after "background-color:" in the
        /// headline CSS rule, so any property added through RamkaNaglowka needs its own leading
        /// semicolon.
        /// </summary>
        public string KolorNaglowka = String.Empty; //opcjonalnie kolor wiersza z nazwami kolumn
        public string RamkaNaglowka = String.Empty; //opcjonalnie obramowanie wiersza z nazwami kolumn


        /// <summary>
        /// Target path shared by the export methods of one instance. Each export overwrites it
        /// before writing, but a non-dialog call with an empty name leaves the value from an
        /// earlier call in place.
        /// </summary>
        private string wsciezkaPliku = String.Empty;
        /// <summary>
        /// Read once when the instance is created, so a later change to CLOgolne.SciezkaRaportow
        /// does not reach this instance. The trailing backslash lets file names be appended
        /// directly.
        /// </summary>
        private string sciezkaDomyslna = SelroTro.Ogolne.CLOgolne.SciezkaRaportow + "\\";
        private CLKomunikaty info = new CLKomunikaty();

        /// <summary>
        /// Builds the filter fragments from localized texts of CLKomunikaty. The XLS and XLSX
        /// entries share one format text, with the Excel version filled into its placeholder.
        /// </summary>
        public CLEksport()
        {
            this.filtry = new Dictionary<TypyPlikow, string>();
            this.filtry.Add(TypyPlikow.WSZYSTKIE_PLIKI, info.ZwrocTekst(1474) + "|*.*");
            this.filtry.Add(TypyPlikow.TXT, info.ZwrocTekst(1650) + "|*.txt");
            this.filtry.Add(TypyPlikow.CSV, info.ZwrocTekst(1649) + "|*.csv");
            this.filtry.Add(TypyPlikow.XLS, string.Format(info.ZwrocTekst(1463), "Excel 2003") + "|*.xls");
            this.filtry.Add(TypyPlikow.XLSX, string.Format(info.ZwrocTekst(1463), "Excel 2007 i nowsze") + "|*.xlsx");
            this.filtry.Add(TypyPlikow.XML, info.ZwrocTekst(1605) + "|*.xml");
        }

        /// <summary>
        /// Strips every character that Path.GetInvalidFileNameChars reports, one replace per
        /// character, so separators such as '\' and ':' vanish too.
        /// </summary>
        private static string UsunInvalidCharsZNazwyPliku(string input)
        {
            return System.IO.Path.GetInvalidFileNameChars().Aggregate(input, (e, f) => e.Replace(f.ToString(), string.Empty));
        }

        /// <summary>
        /// Prepares a sheet or table name by dropping the seven characters Excel rejects and
        /// cutting the result to 31 characters. For example, "Sprzedaż/Zakup?" becomes
        /// "SprzedażZakup".
        /// </summary>
        private static string UsunInvalidCharsZNazwyXLS(string fileName)
        {
            //W nazwie arkusza nie dopuszczamy '\', '/', '?', '*', '[', ']', ':'

            char[] invalidChars = new char[] { '\\', '/', '?', '*', '[', ']', ':' };
            fileName = invalidChars.Aggregate(fileName, (e, f) => e.Replace(f.ToString(), string.Empty));

            //W Excelu dopuszczana jest nazwa arkusza do 31 znaków
            if (fileName.Length > 31)
                fileName = fileName.Substring(0, 31);

            return fileName;
        }

        /// <summary>
        /// Shortcut that opens the dialog in the global reports folder, given without a trailing
        /// backslash, and obeys the global flag for using that folder.
        /// </summary>
        private string ustawSciezkePliku(string fileName, TypyPlikow[] iTypyPlikow)
        {
            return ustawSciezkePliku(fileName, iTypyPlikow, SelroTro.Ogolne.CLOgolne.SciezkaRaportow, SelroTro.Ogolne.CLOgolne.UwzglednijDomyslnaSciezke);
        }

        /// <param name="fileName">Nazwa pliku</param>
        /// <param name="iTypyPlikow">Tablica dostępnych typów plików</param>
        /// <param name="wDomyslnaSciezkaPliku">Domyślna ścieżka zapisu pliku</param>
        /// <param name="wUwzglednijDomyslnaSciezke">Domyślna ścieżka zapisu pliku będzie uwzględniana tylko wtedy jeżeli wartość jest ustawiona na true, w przeciwnym razie zostanie olana</param>
        private string ustawSciezkePliku(string fileName, TypyPlikow[] iTypyPlikow, string wDomyslnaSciezkaPliku, bool wUwzglednijDomyslnaSciezke)
        {
            string wNazwaPlikuDoZapisu = string.Empty;
            string filtr = string.Empty;
            int i = 0;
            // Joins the fragments in the order given, which is also the order the dialog lists
            // them. For XML and all files, the result after trimming the last separator is
            // "xmltext|*.xml|alltext|*.*".
            while (i < iTypyPlikow.Length)
            {
                filtr += filtry[iTypyPlikow[i]] + "|";
                i++;
            }

            filtr = filtr.TrimEnd(new char[] { '|' });
            // Cleaning the suggested name also drops any folder part, because path separators
            // count as invalid file name characters.
            fileName = UsunInvalidCharsZNazwyPliku(fileName);

            // In a remote desktop session a TerminalSaveFileDialog is used, and its start folder
            // is set even when the flag says to ignore it.
            if (SystemInformation.TerminalServerSession) //RDP
            {
                TerminalSaveFileDialog sfd = new TerminalSaveFileDialog();
                sfd.Filter = filtr;
                sfd.InitialDirectory = wDomyslnaSciezkaPliku;

                if (!string.IsNullOrEmpty(fileName))
                    sfd.FileName = fileName;

                // Cancel leaves the result empty, and callers treat an empty string as the user
                // backing out.
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    wNazwaPlikuDoZapisu = sfd.FileName;
                }
            }
            else //non RDP
            {
                SaveFileDialog sfd = new SaveFileDialog();
                // RestoreDirectory puts the process's current directory back after the dialog
                // closes, so relative paths resolve as before.
                sfd.RestoreDirectory = true;
                sfd.Filter = filtr;

                if (wUwzglednijDomyslnaSciezke && !string.IsNullOrEmpty(wDomyslnaSciezkaPliku))
                    sfd.InitialDirectory = wDomyslnaSciezkaPliku;

                if (!string.IsNullOrEmpty(fileName))
                    sfd.FileName = fileName;

                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    wNazwaPlikuDoZapisu = sfd.FileName;
                }
            }

            return wNazwaPlikuDoZapisu;
        }

        /// <summary>
        /// Eksportuje zawartosc Dataset do Excela
        /// </summary>
        /// <param name="dsDane">Dataset, z którego pobierane są dane do eksportu</param>
        /// <param name="fileName">Nazwa pliku</param>
        public void EksportujDoExcela(DataSet[] dsDane, string fileName, bool OtworzOknoZapisu)
        {
            // Dialog mode offers xlsx, xls and all files, and the extension the user picks later
            // chooses the writer.
            if (OtworzOknoZapisu)
            {
                wsciezkaPliku = this.ustawSciezkePliku(fileName, new TypyPlikow[] { TypyPlikow.XLSX, TypyPlikow.XLS, TypyPlikow.WSZYSTKIE_PLIKI }, sciezkaDomyslna, SelroTro.Ogolne.CLOgolne.UwzglednijDomyslnaSciezke);
            }
            else
            {
                // Without a dialog, the name is resolved in a fixed order: reports folder prefix,
                // then the remote client share, then creating a missing local directory, else the
                // name as given.
                if (!string.IsNullOrEmpty(fileName))
                {
                    // In a remote session, "\Raporty\a.xlsx" becomes
                    // "\\TSCLIENT\C\Raporty\a.xlsx". The leading backslashes are trimmed so the
                    // joined path has a single separator.
                    if (!IgnorujSciezkeDomyslna && SelroTro.Ogolne.CLOgolne.UwzglednijDomyslnaSciezke) //jeżeli kierunek WYWOŁANIA NIE odpowiada za nadanie SciezkiRaportow, oraz SciezkiRaportow nie jest pustym stringiem
                    {
                        wsciezkaPliku = sciezkaDomyslna + fileName;
                    }
                    else if (SystemInformation.TerminalServerSession && !fileName.ToUpper().StartsWith(@"\\TSCLIENT\"))
                    {
                        //dołóż
                        wsciezkaPliku = @"\\TSCLIENT\C\" + fileName.TrimStart(new char[] { '\\' }); //trim start żeby było bezpieczniej
                    }
                    else if (!System.IO.Directory.Exists(Path.GetDirectoryName(fileName)))
                    {
                        try
                        {
                            // A bare file name has an empty directory part and goes into the
                            // working directory.
                            if (Path.GetDirectoryName(fileName) != string.Empty)
                                Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                            wsciezkaPliku = fileName;
                        }
                        catch (Exception e)
                        {
                            throw e;
                        }
                    }
                    else
                    {
                        wsciezkaPliku = fileName;
                    }
                }
            }

            try
            {
                // A small progress window is shown for the write, and the finally block closes it
                // whatever the outcome.
                FmProgressMaly wProgres = new FmProgressMaly(3);
                wProgres.Pokaz();

                try
                {
                    // An empty path, as after a cancelled dialog, or any other extension has no
                    // case. It returns without writing, still closes the progress window and skips
                    // the open prompt.
                    switch (Path.GetExtension(wsciezkaPliku).ToLower())
                    {
                        case ".xls":
                            EksportDoExcela97(dsDane, wsciezkaPliku);
                            break;
                        case ".xlsx":
                            EksportDoExcela2007(dsDane, wsciezkaPliku);
                            break;
                        default:
                            return;
                    }
                }
                finally
                {
                    wProgres.Zamknij();
                }
            }
            catch (IOException e)
            {
                // In dialog mode, I/O failures are shown to the user together with the path;
                // otherwise they reach the caller.
                if (OtworzOknoZapisu)
                {
                    info.Blad(string.Format(info.ZwrocTekst(1483), wsciezkaPliku));
                }
                else
                    throw e;
                // Returning here skips the offer to open the file.
                return;
            }
            catch (Exception e)
            {
                if (OtworzOknoZapisu)
                    info.Blad(e.Message);
                else
                    throw e;
            }

            // Opening is offered only outside remote sessions and only when the user chose the
            // path in a dialog. On Yes, the saved file is started as a process, and a failure is
            // shown in a message box instead of being thrown.
            if (!SystemInformation.TerminalServerSession && OtworzOknoZapisu)
            {
                DialogResult wOdpowiedz = info.Pytanie(info.ZwrocTekst(894) + " " + info.ZwrocTekst(1484));
                {
                    if (wOdpowiedz == DialogResult.Yes)
                    {
                        try
                        {
                            System.Diagnostics.Process processExcelFile = new System.Diagnostics.Process();
                            processExcelFile.StartInfo.FileName = wsciezkaPliku;
                            processExcelFile.Start();
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message.ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Eksportuje dane do pliku CSV
        /// </summary>
        /// <param name="dane">Dane do eksportu</param>
        public void EksportujDoCsv(DataTable dane, string sciezkaPliku, string iTabelaDoEksportu, FmProgress iFmProgres, DPrzygotujNaglowek idelPrzygotujNaglowek, DPrzygotujDaneEksportu idelPrzygotujDaneEksportu)
        {
            // An empty path opens a CSV-only dialog in the import/export folder, and that folder
            // is used whatever the global flag says.
            if (string.IsNullOrEmpty(sciezkaPliku))
            {
                wsciezkaPliku = ustawSciezkePliku(sciezkaPliku, new TypyPlikow[] { TypyPlikow.CSV }, SelroTro.Ogolne.CLOgolne.SciezkaImportEksport, true);

                // Cancel ends the export with no file written.
                if (string.IsNullOrEmpty(wsciezkaPliku)) //user cancel
                {
                    return;
                }
            }
            else
            {
                // Same resolution order as in EksportujDoExcela: reports folder prefix, remote
                // client share, then creating a missing local directory.
                if (!string.IsNullOrEmpty(sciezkaPliku))
                {
                    if (!IgnorujSciezkeDomyslna && SelroTro.Ogolne.CLOgolne.UwzglednijDomyslnaSciezke) //jeżeli kierunek WYWOŁANIA NIE odpowiada za nadanie SciezkiRaportow, oraz SciezkiRaportow nie jest pustym stringiem
                    {
                        wsciezkaPliku = sciezkaDomyslna + sciezkaPliku;
                    }
                    else if (SystemInformation.TerminalServerSession && !sciezkaPliku.ToUpper().StartsWith(@"\\TSCLIENT\"))
                    {
                        //dołóż               
                        wsciezkaPliku = @"\\TSCLIENT\C\" + sciezkaPliku.TrimStart(new char[] { '\\' }); //trim start żeby było bezpieczniej
                    }
                    else
                    {
                        string path = Path.GetDirectoryName(sciezkaPliku);
                        if (!Directory.Exists(path))
                        {
                            try
                            {
                                wsciezkaPliku = sciezkaPliku;

                                if (path != string.Empty)
                                    Directory.CreateDirectory(path);
                            }
                            catch (Exception e)
                            {
                                throw e;
                            }
                        }
                        else
                        {
                            wsciezkaPliku = sciezkaPliku;
                        }
                    }
                }
            }

            // With null data nothing is written, not even an empty file.
            if (dane != null)
            {
                StringBuilder stbEksport = new StringBuilder();
                // The header line comes from the first delegate, which also gets the name of the
                // table to export, and each row line from the second. AppendLine ends every line,
                // the last one included.
                stbEksport.AppendLine(idelPrzygotujNaglowek(dane, iTabelaDoEksportu));
                foreach (DataRow rDane in dane.Rows)
                {
                    stbEksport.AppendLine(idelPrzygotujDaneEksportu(rDane));
                    // The progress form advances once per row, so it must not be null when the
                    // table has rows.
                    iFmProgres.Krok();
                }

                // FileMode.Create replaces an existing file, and Encoding.Default picks the
                // platform default encoding for the text.
                using (FileStream fStream = new FileStream(wsciezkaPliku, FileMode.Create))
                {
                    using (StreamWriter sw = new StreamWriter(fStream, Encoding.Default))
                    {
                        sw.Write(stbEksport.ToString());
                        sw.Close();
                        fStream.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Eksportuje dane do pliku CSV
        /// </summary>
        /// <param name="dane">Dane do eksportu</param>
        public void EksportujDoCSV(DataTable dane, string sciezkaPliku)
        {
            // No name means dialog mode; a given name goes through the non-dialog path rules of
            // SaveCsvDocument.
            bool OtworzOknoZapisu = string.IsNullOrEmpty(sciezkaPliku);
            SaveCsvDocument(dane, null, sciezkaPliku, OtworzOknoZapisu, null);
        }

        /// <summary>
        /// Eksportuje dane do pliku CSV
        /// </summary>
        /// <param name="OtworzOknoZapisu">Otworzy okno zapisu plików uwzględniając IgnorujSciezkeDomyslna i UwzglednijDomyslnaSciezke().</param>
        public void EksportujDoCSV(DataTable dane, string nazwaPliku, bool OtworzOknoZapisu)
        {
            SaveCsvDocument(dane, null, nazwaPliku, OtworzOknoZapisu, null);
        }

        /// <summary>
        /// Eksportuje dane do pliku CSV
        /// </summary>
        /// <param name="OtworzOknoZapisu">Otworzy okno zapisu plików uwzględniając IgnorujSciezkeDomyslna i UwzglednijDomyslnaSciezke().</param>
        public bool EksportujDoCSV(EksportCSV dane, string nazwaPliku, bool OtworzOknoZapisu)
        {
            // Writes an already filled EksportCSV and returns whether saving succeeded.
            return SaveCsvDocument(null, dane, nazwaPliku, OtworzOknoZapisu, null);
        }

        /// <summary>
        /// Eksportuje dane do pliku CSV
        /// </summary>
        /// <returns>Zwraca bool, czy zapis powiodl się</returns>
        internal bool SaveCsvDocument(DataTable dane, EksportCSV dane2, string sciezkaPliku, bool OtworzOknoZapisu, FmProgress progres)
        {
            // A caller-supplied EksportCSV is filled further and written; otherwise a new one
            // starts empty.
            EksportCSV eksportCSV = dane2 ?? new EksportCSV();

            if (OtworzOknoZapisu)
            {
                // Dialog mode uses the reports folder and the global flag. A cancel leaves
                // wsciezkaPliku empty, and that value is still passed to Zapisz.
                wsciezkaPliku = this.ustawSciezkePliku(sciezkaPliku, new TypyPlikow[] { TypyPlikow.CSV });
            }
            else
            {
                // Same non-dialog resolution order as the other exports.
                if (!string.IsNullOrEmpty(sciezkaPliku))
                {
                    if (!IgnorujSciezkeDomyslna && SelroTro.Ogolne.CLOgolne.UwzglednijDomyslnaSciezke) //jeżeli kierunek WYWOŁANIA NIE odpowiada za nadanie SciezkiRaportow, oraz SciezkiRaportow nie jest pustym stringiem
                    {
                        wsciezkaPliku = sciezkaDomyslna + sciezkaPliku;
                    }
                    else if (SystemInformation.TerminalServerSession && !sciezkaPliku.ToUpper().StartsWith(@"\\TSCLIENT\"))
                    {
                        //dołóż
                        wsciezkaPliku = @"\\TSCLIENT\C\" + sciezkaPliku.TrimStart(new char[] { '\\' }); //trim start żeby było bezpieczniej
                    }
                    else
                    {
                        string path = Path.GetDirectoryName(sciezkaPliku);
                        if (!Directory.Exists(path))
                        {
                            try
                            {
                                wsciezkaPliku = sciezkaPliku;

                                if (path != string.Empty)
                                    Directory.CreateDirectory(path);
                            }
                            catch (Exception e)
                            {
                                throw e;
                            }
                        }
                        else
                        {
                            wsciezkaPliku = sciezkaPliku;
                        }
                    }
                }
            }

            if (dane != null)
            {
                // Each DataRow becomes a new CSV row whose cells are set by column name through
                // the EksportCSV indexer. Values go in as ToString text, so DBNull gives an empty
                // string and numbers and dates follow the current culture.
                foreach (DataRow dr in dane.Rows)
                {
                    eksportCSV.NowyWiersz();
                    foreach (DataColumn dc in dane.Columns)
                    {
                        eksportCSV[dc.ColumnName] = dr[dc].ToString();
                    }
                }
            }
            // Columns are separated by semicolons.
            eksportCSV.StworzDokument(EksportCSV.ZnakRozdzieleniaCSV.Srednik);

            return eksportCSV.Zapisz(wsciezkaPliku);
        }

        /// <summary>
        /// Podaje się ścieżkę do pliku
        /// </summary>
        public void SerializujDoXML<T>(T obiektKlasy, string nazwaPliku, bool otworzOknoZapisu) where T : class
        {
            // This local variable shadows the field, so XML export leaves the shared path of the
            // other exports untouched.
            string wsciezkaPliku = string.Empty;

            if (otworzOknoZapisu)
            {
                // The dialog here uses the global reports folder and flag. A cancel yields an
                // empty path, and then nothing is saved.
                wsciezkaPliku = this.ustawSciezkePliku(nazwaPliku, new TypyPlikow[] { TypyPlikow.XML, TypyPlikow.WSZYSTKIE_PLIKI });
            }
            else if (SystemInformation.TerminalServerSession && !nazwaPliku.ToUpper().StartsWith(@"\\TSCLIENT\"))
            {
                // Without a dialog, the name is never joined with the reports folder; in a remote
                // session it is redirected to the client drive share.
                wsciezkaPliku = @"\\TSCLIENT\C\" + nazwaPliku.TrimStart(new char[] { '\\' }); //trim start żeby było bezpieczniej
            }
            else
            {
                wsciezkaPliku = nazwaPliku;
            }
                
            if (!string.IsNullOrEmpty(wsciezkaPliku))
            {
                Serializer<T>.Save(obiektKlasy, wsciezkaPliku);
            }
        }

        /// <summary>
        /// Zapisuje dane do pliku w formacie HTML odczytywanym przez Excela
        /// </summary>
        private void EksportDoExcela97(System.Data.DataSet[] dsDane, string fileName)
        {
            // Writes HTML that Excel opens as a spreadsheet. Each DataSet gets one <table>, with
            // an id from the DataSet name or a numbered default, and its DataTables are written
            // into it one after another.
            StreamWriter sw = new StreamWriter(fileName);
            // The head CSS sets the body font from DefaultFont, borders on every cell, the
            // headline class for header cells, and the data class whose mso-number-format uses
            // DefaultDateFormat for date cells.
            string HTMLHead = "<html><head><style type=\"text/css\">body {font-family: " + this.DefaultFont + ";}" +
            " td { border-width: 1px; border-style: solid;} " +
            ".headline {background-color: " + this.KolorNaglowka + this.RamkaNaglowka + "; border-width: 1px; border-style: solid;}" +
            " .data {mso-number-format:\"" + this.DefaultDateFormat + "\";}</style></head><body>";
            // Counts written data rows across all tables and DataSets, and drives the split into a
            // new table.
            int intTabele = 0;
            // Sequence number used in default names and as the suffix of split tables. It grows
            // once per DataSet and once per split.
            int i = 1;

            sw.Write(HTMLHead);
            foreach (System.Data.DataSet dsStrona in dsDane)
            {
                string wNazwaArkusza;
                // An unnamed DataSet gets a localized text plus its position; for example, the
                // third DataSet gives that text followed by "3".
                if (string.IsNullOrEmpty(dsStrona.DataSetName))
                {
                    wNazwaArkusza = info.ZwrocTekst(1464) + i.ToString();
                }
                else
                {
                    wNazwaArkusza = UsunInvalidCharsZNazwyXLS(dsStrona.DataSetName);
                }
                i++;
                sw.WriteLine("<table border=\"1\" id=\"" + wNazwaArkusza + "\">");
                sw.WriteLine("<colgroup>");
                sw.WriteLine(Kolumny);
                // A named DataSet gets its name as a title row, followed by an empty row.
                if (dsStrona.DataSetName.Trim() != string.Empty)
                {
                    sw.WriteLine("<tr>");
                    sw.Write("<td x:fmla=\": string\">");
                    sw.WriteLine(dsStrona.DataSetName);
                    sw.WriteLine("</td>");
                    sw.WriteLine("</tr>");
                    sw.WriteLine("<tr>");
                    sw.WriteLine("</tr>");
                }
                foreach (System.Data.DataTable dtTabela in dsStrona.Tables)
                {
                    // The table Prefix is compared with enum member names. A Prefix of DANE_ZN
                    // adds a title row and a header row, DANE_BN adds only the header row, and
                    // NAGLOWEK styles every string cell as a header.
                    if (dtTabela.Prefix == TypDanychExport.DANE_ZN.ToString())
                    {
                        sw.WriteLine("<tr>");
                        sw.Write("<td x:fmla=\": string\">");
                        sw.WriteLine(dtTabela.TableName);
                        sw.WriteLine("</td>");
                        sw.WriteLine("</tr>");
                    }
                    if (dtTabela.Prefix == TypDanychExport.DANE_ZN.ToString() || dtTabela.Prefix == TypDanychExport.DANE_BN.ToString())
                    {
                        sw.WriteLine("<tr>");
                        foreach (System.Data.DataColumn dcKolumna in dtTabela.Columns)
                        {
                            sw.Write("<td class=\"headline\" x:fmla=\": string\">");
                            sw.Write(dcKolumna.ColumnName);
                            sw.WriteLine("</td>");
                        }
                        sw.WriteLine("</tr>");
                    }
                    // Rows come from DefaultView, so its current sort and row filter decide which
                    // rows are written and in what order.
                    foreach (System.Data.DataRowView drw in dtTabela.DefaultView)
                    {
                        intTabele++;
                        // When the running count reaches 64000, the table is closed and a new one
                        // opened before this row is written. The name is cut to 28 characters so
                        // the three-digit suffix fits in 31; for example, i = 5 appends "005".
                        if (intTabele == 64000) // jest ograniczenie do 65536 wierszy w arkuszu
                        {
                            intTabele = 0;
                            // After a split, an unnamed DataSet uses the bare localized text,
                            // without its position number.
                            if (string.IsNullOrEmpty(dsStrona.DataSetName))
                            {
                                wNazwaArkusza = info.ZwrocTekst(1464);
                            }

                            // Excel ma ograniczenie do 31 znaków na nazwę
                            if (wNazwaArkusza.Length > 28)
                                wNazwaArkusza = wNazwaArkusza.Substring(0, 28);
                            sw.WriteLine("</table>");
                            sw.WriteLine("</font>");
                            sw.WriteLine("<table border=\"1\" id=\"" + wNazwaArkusza + i.ToString("000") + "\">");
                            i++;
                            sw.WriteLine("<colgroup>");
                        }
                        sw.WriteLine("<tr>");
                        foreach (System.Data.DataColumn dcKolumna in dtTabela.Columns)
                        {
                            // The cell's runtime type picks the markup. A null value arrives as
                            // DBNull and becomes an empty text cell, and any type without a case,
                            // such as Boolean, stops the export with an exception.
                            Type t = drw[dcKolumna.Ordinal].GetType();
                            switch (t.ToString())
                            {
                                case "System.String":
                                    string txt = drw[dcKolumna.Ordinal].ToString();
                                    // Text is trimmed, then '<' and '>' become '[' and ']' so cell
                                    // text cannot open tags; "a<b>" is written as "a[b]".
                                    txt = txt.Trim(); // żeby nie było z tym problemów to nie ma otwierania tagów
                                    txt = txt.Replace('>', ']');
                                    txt = txt.Replace('<', '[');
                                    // Tables with the NAGLOWEK prefix style text cells as headers;
                                    // other tables mark them x:str so Excel keeps them as text.
                                    if (dtTabela.Prefix == TypDanychExport.NAGLOWEK.ToString())
                                        sw.Write("<td class=\"headline\">");
                                    else
                                        sw.Write("<td x:str>");
                                    sw.Write(txt);
                                    sw.WriteLine("</td>");
                                    break;
                                case "System.DateTime":
                                    DateTime dt;
                                    dt = (DateTime)drw[dcKolumna.Ordinal];
                                    string dt2 = string.Empty;
                                    // Builds yyyy-MM-dd HH:mm:ss by hand with zero padding,
                                    // whatever the thread culture. For example, 2 March, 9:05:07
                                    // gives "-03-02 09:05:07" after the year. DefaultDateFormat is
                                    // used only in the CSS mso-number-format of the "data" class.
                                    dt2 = dt.Year.ToString() + "-" + (dt.Month < 10 ? "0" + dt.Month.ToString() : dt.Month.ToString()) + "-" + (dt.Day < 10 ? "0" + dt.Day.ToString() : dt.Day.ToString()) + " " + (dt.Hour < 10 ? "0" + dt.Hour.ToString() : dt.Hour.ToString()) + ":" + (dt.Minute < 10 ? "0" + dt.Minute.ToString() : dt.Minute.ToString()) + ":" + (dt.Second < 10 ? "0" + dt.Second.ToString() : dt.Second.ToString());
                                    sw.Write("<td class=\"data\">");
                                    sw.Write(dt2);
                                    sw.WriteLine("</td>");
                                    break;
                                case "System.Guid":
                                    sw.Write("<td x:str>");
                                    sw.Write(drw[dcKolumna.Ordinal].ToString());
                                    sw.WriteLine("</td>");
                                    break;
                                case "System.Byte":
                                case "System.Int16":
                                case "System.Int32":
                                case "System.Int64":
                                case "System.Decimal":
                                    // Integer and decimal values are written with plain ToString.
                                    sw.Write("<td x:num>");
                                    sw.Write(drw[dcKolumna.Ordinal].ToString());
                                    sw.WriteLine("</td>");
                                    break;
                                case "System.Double":
                                case "System.Single":
                                    sw.Write("<td x:num>");
                                    // Double and Single text has its comma replaced by a dot, so
                                    // 3,5 from a culture with a decimal comma is written as 3.5.
                                    sw.Write(drw[dcKolumna.Ordinal].ToString().Replace(',', '.'));
                                    sw.WriteLine("</td>");
                                    break;
                                case "System.DBNull":
                                    sw.Write("<td x:str>");
                                    sw.Write(string.Empty);
                                    sw.WriteLine("</td>");
                                    break;
                                default:
                                    throw (new System.Exception(t.ToString() + "not handled"));
                            }
                        }
                        sw.WriteLine("</tr>");
                    }
                    // An empty row separates consecutive DataTables within one HTML table.
                    sw.WriteLine("<tr>");
                    sw.WriteLine("</tr>");
                }
                sw.WriteLine("</table>");
                sw.WriteLine("</font>");
            }
            sw.WriteLine("</body></html>");
            // Closing flushes the buffered HTML to the file.
            sw.Close();
            sw.Close();
        }

        /// <summary>
        /// Builds an .xlsx with ClosedXML, one worksheet per DataSet. DataTables are stacked down
        /// the sheet, each placed after the last used row, and the workbook is saved to fileName at
        /// the end.
        /// </summary>
        private void EksportDoExcela2007(System.Data.DataSet[] dmData, string fileName)
        {
            XLWorkbook workbook = new ClosedXML.Excel.XLWorkbook();
            int xLPoczatek;
            // Three style objects are taken from throwaway workbooks: Styl1 for the DataSet title,
            // Styl2 for table titles, and Styl3 for column header rows.
            var Styl1 = new ClosedXML.Excel.XLWorkbook().Style; //trzeba stworzyć
            Styl1.Font.Bold = true; //zaznaczamy pogrubienie czcionki
            Styl1.Font.FontColor = XLColor.FromArgb(54, 95, 145); //kolor czcionki
            Styl1.Font.FontFamilyNumbering = XLFontFamilyNumberingValues.Swiss;
            Styl1.Font.FontName = "Calibri"; // nazwa czcionki 
            Styl1.Font.FontSize = 14;  // wielkość czcionki
            var Styl2 = new ClosedXML.Excel.XLWorkbook().Style; //trzeba stworzyć
            Styl2.Font.Bold = true; //zaznaczamy pogrubienie czcionki
            Styl2.Font.FontColor = XLColor.FromArgb(79, 129, 189); //kolor czcionki
            Styl2.Font.FontFamilyNumbering = XLFontFamilyNumberingValues.Swiss;
            Styl2.Font.FontName = "Calibri"; // nazwa czcionki 
            Styl2.Font.FontSize = 13;  // wielkość czcionki
            Styl2.Font.Underline = ClosedXML.Excel.XLFontUnderlineValues.Single;
            var Styl3 = new ClosedXML.Excel.XLWorkbook().Style;

            Styl3.Alignment.Horizontal = XLAlignmentHorizontalValues.Center;
            Styl3.Font.Bold = true;  // zaznaczamy pogrubienie czcionki
            Styl3.Font.FontFamilyNumbering = XLFontFamilyNumberingValues.Swiss;
            Styl3.Font.FontName = "Verdana"; // nazwa czcionki 
            Styl3.Font.FontSize = 11;  // wielkość czcionki            

            // Sets the workbook's default number format by a built-in format id.
            workbook.Style.NumberFormat.NumberFormatId = 2;
            foreach (DataSet dmDatamodule in dmData)
            {
                xLPoczatek = 1;
                IXLWorksheet worksheet = null;
                // A named DataSet gets a sheet named after it, cleaned to Excel rules, with its
                // full uncleaned name written in A1 as a title.
                if (dmDatamodule.DataSetName.Trim() != string.Empty)
                {
                    string sheetName = UsunInvalidCharsZNazwyXLS(dmDatamodule.DataSetName);
                    worksheet = workbook.Worksheets.Add(sheetName);
                    xLPoczatek++;
                    var ws = worksheet.Cell(1, 1);
                    ws.Value = dmDatamodule.DataSetName;
                    ws.Style = Styl1;
                }
                else
                {
                    // An unnamed DataSet gets the localized text plus the sheet count after
                    // adding; for example, the second sheet becomes that text followed by "2".
                    worksheet = workbook.Worksheets.Add(info.ZwrocTekst(1464) + (workbook.Worksheets.Count + 1).ToString());
                }

                foreach (DataTable dtTabela in dmDatamodule.Tables)
                {
                    int NrMetryTabeli;
                    bool AddNagl = false;
                    NrMetryTabeli = dmDatamodule.Tables.IndexOf(dtTabela);
                    // A new sheet with no DataSet title has no used row yet; it counts as row 0.
                    int LastRow = worksheet.LastRowUsed()?.RowNumber() ?? 0;
                    IXLRange xlData;
                    // DANE_ZN writes the table name two rows below the last used row, leaving one
                    // empty row. With a title in row 1, the first such table title goes to row 3.
                    if (dtTabela.Prefix == TypDanychExport.DANE_ZN.ToString())
                    {
                        var ws = worksheet.Cell(LastRow + 2, 1);
                        ws.Value = dtTabela.TableName;
                        ws.Style = Styl2;
                    }
                    LastRow = worksheet.LastRowUsed()?.RowNumber() ?? 0;
                    // DANE_ZN and DANE_BN write the column names in the row under the last used
                    // row; for DANE_BN, a row is inserted above that row first.
                    if (dtTabela.Prefix == TypDanychExport.DANE_ZN.ToString() || dtTabela.Prefix == TypDanychExport.DANE_BN.ToString())
                    {
                        var wse = worksheet.Row(LastRow + 1);
                        if (dtTabela.Prefix == TypDanychExport.DANE_BN.ToString())
                            wse.InsertRowsAbove(1);
                        for (int intNagl = 0; intNagl < dtTabela.Columns.Count; intNagl++)
                        {
                            // A blank first column name marks the first column as row labels,
                            // which are bolded once the data is placed.
                            if (intNagl == 0 && dtTabela.Columns[intNagl].ColumnName.Trim() == string.Empty)
                            {
                                AddNagl = true;
                            }
                            wse.Cell(intNagl + 1).Value = dtTabela.Columns[intNagl].ColumnName;
                        }
                        wse.Style = Styl3;
                    }

                    LastRow = worksheet.LastRowUsed()?.RowNumber() ?? 0;

                    // Data rows start right under the last used row. InsertData returns the range
                    // they cover, which the styling below uses.
                    xlData = worksheet.Cell(LastRow + 1, 1).InsertData(dtTabela.Rows);
                    // Column widths are fitted only to rows LastRow through LastRow + 5, so mostly
                    // the header row and the first data rows count.
                    worksheet.Columns().AdjustToContents(LastRow, LastRow + 5);
                    if (dtTabela.Prefix == TypDanychExport.NAGLOWEK.ToString() || dtTabela.Prefix == TypDanychExport.STOPKA.ToString())
                    {
                        // NAGLOWEK and STOPKA tables get an empty row inserted above their data
                        // range, and their data is set in bold.
                        xlData.InsertRowsAbove(1);
                        xlData.Style.Font.Bold = true;
                    }
                    else if (AddNagl)
                    {
                        var pierwszaKolumna = xlData.Column(1);
                        pierwszaKolumna.Style.Font.Bold = true;
                        // The first column is refitted over all data rows so the bold labels fit.
                        worksheet.Column(1).AdjustToContents(xlData.FirstRow().RowNumber(), xlData.LastRow().RowNumber());
                    }
                }
            }
            // The workbook is written only after every DataSet is processed, so an exception in
            // the loop leaves no file.
            workbook.SaveAs(fileName);
        }

        /// <summary>
        /// Otwiera okno zapisywania pliku
        /// </summary>
        /// <param name="nazwaPliku">Nazwa domyślna pliku</param>
        /// <param name="uwzglednijSciezkeDomyslna">Jeżeli true otwiera okno zapisu, w przeciwnym razie nazwa pliku jest łączona ze ścieżką raportów, o ile jest ona uwzględniana.</param>
        /// <returns>Zwraca null jeżeli użytkownik anuluje. Zwraca dokładny adres do pliku, jeżeli jest on prawidłowy, ale nie istnieje jeszcze na dysku twardym.</returns>
        private string UzyskajPelnaNazweDlaPliku(string nazwaPliku, bool uwzglednijSciezkeDomyslna)
        {
            // Resolves a full .xlsx path. In a remote session it needs the reports folder and asks
            // for a bare name; otherwise it either shows a save dialog or builds the path without
            // asking.
            string wsciezkaPliku = string.Empty;
            string sciezkaRaportow = CLOgolne.SciezkaRaportow + "\\";

            if (SystemInformation.TerminalServerSession)
            {
                // Without a reports folder a remote session cannot build a path, so an error is
                // shown and null is returned.
                if (string.IsNullOrEmpty(CLOgolne.SciezkaRaportow))
                {
                    CLKomunikaty info = new CLKomunikaty();
                    info.Blad(1202);
                    return null;
                }

                FmNazwaPliku fnp = new FmNazwaPliku(@"Nazwa pliku z nowym raportem: ", string.Empty);
                if (!string.IsNullOrEmpty(nazwaPliku))
                {
                    fnp.UstawNazwePliku(nazwaPliku);
                }

                if (fnp.ShowDialog() == DialogResult.OK)
                {
                    // The typed name gets the reports folder and .xlsx; for example, "zestaw"
                    // becomes the folder path plus "zestaw.xlsx".
                    wsciezkaPliku = sciezkaRaportow + fnp.NazwaPliku + ".xlsx";
                }
                else
                {
                    return null;
                }
            }
            else
            {
                if (uwzglednijSciezkeDomyslna)
                {
                    System.Windows.Forms.SaveFileDialog f = new System.Windows.Forms.SaveFileDialog();
                    f.RestoreDirectory = true;
                    f.Filter = "EXCEL|*.xlsx";
                    if (sciezkaRaportow.Length > 0)
                    {
                        f.InitialDirectory = sciezkaRaportow;
                    }
                    if (nazwaPliku.Length > 0)
                    {
                        f.FileName = nazwaPliku;
                    }

                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        wsciezkaPliku = f.FileName;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    // Without a dialog, a non-empty name is joined with the reports folder and
                    // .xlsx only when the global flag is set. Otherwise the name is returned as
                    // given, with no extension added.
                    if (CLOgolne.UwzglednijDomyslnaSciezke && nazwaPliku.Length > 0)
                        wsciezkaPliku = sciezkaRaportow + nazwaPliku + ".xlsx";
                    else
                    {
                        wsciezkaPliku = nazwaPliku;
                    }
                }
            }
            return wsciezkaPliku;
        }
    }
}
