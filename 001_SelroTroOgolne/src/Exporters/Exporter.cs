/*
 * Writes sequences of export models either to a semicolon-style text file or to an xlsx workbook
 * through ClosedXML. The CSV path streams header lines, a column header from the first model, one
 * line per model and optional summary lines. The xlsx path first builds one DataSet of up to three
 * DataTables (header, data, footer) and then ExportToExcel2007 stacks those tables down one
 * worksheet, choosing each table's layout from its Prefix, a TypDanychExport name. The two
 * confirming variants run the matching export and then pass a fixed success message to _logger.
 */
using ClosedXML.Excel;
using SelroTro.Ogolne.Abstractions;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;

namespace SelroTro.Ogolne.Exporters
{    
    public class Exporter : IExporter
    {
        private ILogger _logger = new CLKomunikaty();
        private readonly string successCommunicate = "Dokument został pomyślnie wyeksportowany.";


        /// <summary>
        /// Output order: optional header lines and one blank line, the column header, one line per
        /// model, then a blank line and two labelled summary lines; each model's ToString supplies
        /// its own line text.
        /// </summary>
        public void ExportToCsv(
            IEnumerable<IExportToCsvModel> exportModels, 
            string fileName, 
            IEnumerable<string> Header = null, 
            IEnumerable<string> Summary = null)
        {

            if (exportModels == null)
            {
                throw new Exception("Exported data cannot be null!");
            }

            // Passing false overwrites any existing file instead of appending, and
            // Encoding.Default uses the system's default code page.
            using (StreamWriter sw = new StreamWriter(fileName, false, System.Text.Encoding.Default))
            {
                if (Header != null)
                {
                    foreach (var line in Header)
                    {
                        sw.WriteLine(line.ToString());
                    }

                    sw.WriteLine(string.Empty);
                }
                // The column header comes from the first model. An empty sequence has no model,
                // so no column header row is written.
                var header = exportModels.FirstOrDefault()?.GetHeadersToExportToCsv();
                if (header != null)
                {
                    sw.WriteLine(header);
                }

                foreach (IExportToCsvModel item in exportModels)
                {
                    item.ToString();
                    sw.WriteLine(item.ToString());
                }

                // A non-empty Summary must hold at least two values, or indexing [1] throws;
                // values after the second are ignored, the first is labelled as the net value sum
                // and the second as the quantity sum.
                if (Summary != null && Summary.Any())
                {
                    sw.WriteLine(string.Empty);
                    sw.WriteLine("Suma wartość netto;" + Summary.ToArray()[0].ToString());
                    sw.WriteLine("Suma ilość;" + Summary.ToArray()[1].ToString());                                        
                }
            }
        }

        /// <summary>
        /// The message is logged only after ExportToCsv returns; if the export throws, the
        /// exception propagates and nothing is logged.
        /// </summary>
        public void ExportToCsvWithConfirmingCommunicate(
            IEnumerable<IExportToCsvModel> exportModels, 
            string fileName,
            IEnumerable<string> Header = null, 
            IEnumerable<string> Summary = null)
        {
            ExportToCsv(exportModels, fileName, Header, Summary);
            _logger.Info(successCommunicate);

        }
        /// <summary>
        /// The title becomes the DataSet name, which ExportToExcel2007 uses for both the sheet name
        /// and the title cell A1; tables are added in header, data, footer order and are placed
        /// down the sheet in that order.
        /// </summary>
        public void ExportToXlsx(
            IEnumerable<IExportToXlsxModel> exportModels, 
            string fileName,
            string titleOfDocument,
            IEnumerable<string> Header = null, 
            IEnumerable<string> Summary = null)
        {
            
            DataSet dataSetToExport = new DataSet(titleOfDocument);

            //Dodawanie nagłówków 
            if (Header != null)
            {
                var headerTable = new DataTable("Naglowek");
                // The header table gets the STOPKA prefix, so the sheet writer lays it out like
                // the footer: an inserted row above it and bold text.
                headerTable.Prefix = TypDanychExport.STOPKA.ToString();
                headerTable.Columns.Add("", typeof(string));

                // Each header line becomes one row of the single-column table.
                foreach (string line in Header)
                {
                    headerTable.Rows.Add(line);
                }
                dataSetToExport.Tables.Add(headerTable);
            }

            //Dodawanie danych
            dataSetToExport.Tables.Add(PrepareDataSetToExport(exportModels));

            //Dodawanie stopki
            if (Summary != null && Summary.Any())
            {
                var footerTable = new DataTable("Stopka");
                footerTable.Prefix = TypDanychExport.STOPKA.ToString();
                footerTable.Columns.Add("");
                footerTable.Columns.Add("");

                // The first footer row holds the labels and the second the summary values; the
                // footer has two columns, so a Summary with more than two values makes Rows.Add
                // throw.
                footerTable.Rows.Add("Suma wartość netto", "Suma ilość");
                footerTable.Rows.Add(Summary.ToArray());

                dataSetToExport.Tables.Add(footerTable);
            }

            //Tworzenie pliku z danych
            ExportToExcel2007(new DataSet[] { dataSetToExport }, fileName);
        }

        public void ExportToXlsxWithConfirmingCommunicate(
            IEnumerable<IExportToXlsxModel> exportModels, 
            string fileName,
            string titleOfDocument,
            IEnumerable<string> Header = null, 
            IEnumerable<string> Summary = null)
        {
            ExportToXlsx(exportModels, fileName, titleOfDocument, Header, Summary);
            _logger.Info(successCommunicate);
        }

        /// <summary>
        /// This table gets no Prefix, so the sheet writer neither adds column titles nor a subtitle
        /// for it; the header text is written as the first data row instead. For example, two
        /// headers and three models give a table of four rows.
        /// </summary>
        private DataTable PrepareDataSetToExport(IEnumerable<IExportToXlsxModel> exportModels)
        {
            // Headers come from the first model, and every row must give at least as many values
            // as there are headers. An empty sequence gives no columns.
            IEnumerable<string> headers = exportModels.FirstOrDefault()?.GetHeadersToExportToXlsx() ?? Enumerable.Empty<string>();
            DataTable dataTable = new DataTable();
            DataRow rowHeader = dataTable.NewRow();

            //Ustawianie naglowkow 
            for (int i = 0; i < headers.Count(); i++)
            {
                string header = headers.ElementAt(i);

                dataTable.Columns.Add(new DataColumn(header));
                rowHeader[i] = headers.ElementAt(i);
            }
            dataTable.Rows.Add(rowHeader);

            //Dodawanie obiektów do tablicy
            for (var j = 0; j < exportModels.Count(); j++)
            {
                var row = dataTable.NewRow();
                
                for (int i = 0; i < headers.Count(); i++)
                {
                    // GetRowObjectsToExportToXlsx is called again for every cell, and values
                    // beyond the header count are ignored.
                    row[i] = exportModels.ElementAt(j).GetRowObjectsToExportToXlsx().ElementAt(i);
                }
                dataTable.Rows.Add(row);
            }
            return dataTable;
        }
        /// <summary>
        /// Builds one worksheet per DataSet and writes each of its tables below what is already on
        /// the sheet. Every position is taken from the last used row at that moment, so each
        /// table's layout depends on the tables placed before it.
        /// </summary>
        private void ExportToExcel2007(DataSet[] dataSetToExport, string fileName)
        {
            var workbook = new XLWorkbook();
            var headerStyle = new XLWorkbook().Style;
            headerStyle.Font.Bold = true;
            headerStyle.Font.FontColor = XLColor.FromArgb(54, 95, 145);
            headerStyle.Font.FontFamilyNumbering = XLFontFamilyNumberingValues.Swiss;
            headerStyle.Font.FontName = "Cambria";
            headerStyle.Font.FontSize = 14;

            var subHeaderStyle = new XLWorkbook().Style;
            subHeaderStyle.Font.Bold = true;
            subHeaderStyle.Font.FontColor = XLColor.FromArgb(79, 129, 189);
            subHeaderStyle.Font.FontFamilyNumbering = XLFontFamilyNumberingValues.Swiss;
            subHeaderStyle.Font.FontName = "Cambria";
            subHeaderStyle.Font.FontSize = 13;
            subHeaderStyle.Font.Underline = XLFontUnderlineValues.Single;

            var columnTitleStyle = new XLWorkbook().Style;
            columnTitleStyle.Alignment.Horizontal = XLAlignmentHorizontalValues.Center;
            columnTitleStyle.Font.Bold = true;
            columnTitleStyle.Font.FontFamilyNumbering = XLFontFamilyNumberingValues.Swiss;
            columnTitleStyle.Font.FontName = "Calibri";
            columnTitleStyle.Font.FontSize = 11;


            // Sets a default number format on the workbook, chosen by built-in format id.
            workbook.Style.NumberFormat.NumberFormatId = 2;

            foreach (DataSet dt in dataSetToExport)
            {
                int indexerow = 1;
                IXLWorksheet worksheet = null;
                // A non-blank DataSet name gives a sanitised sheet name and a styled title in A1;
                // a blank name gives "Arkusz" plus the next sheet number, for example "Arkusz1"
                // for the first sheet.
                if (dt.DataSetName.Trim() != "")
                {
                    string sheetName = VerifySheetName(dt.DataSetName);
                    worksheet = workbook.Worksheets.Add(sheetName);
                    indexerow++;
                    var titleCell = worksheet.Cell(1, 1);
                    titleCell.Value = dt.DataSetName;
                    titleCell.Style = headerStyle;

                }
                else
                {
                    worksheet = workbook.Worksheets.Add("Arkusz" + (workbook.Worksheets.Count + 1).ToString());
                }

                foreach (DataTable table in dt.Tables)
                {
                    //idnex w tabeli
                    int indexOfTable = dt.Tables.IndexOf(table);


                    bool isThereColumnHeader = false;

                    // lastRow is read again after each step below, because each step may add rows
                    // that the next one must start beneath.
                    int lastRow = worksheet.LastRowUsed().RowNumber();

                    //Podtytul dla dokumentu
                    if (table.Prefix == TypDanychExport.DANE_ZN.ToString())
                    {
                        // A DANE_ZN table gets its table name as a subtitle two rows below the
                        // last used row, which leaves one blank row between blocks.
                        var subHeaderCell = worksheet.Cell(lastRow + 2, 1);
                        subHeaderCell.Value = table.TableName;
                        subHeaderCell.Style = subHeaderStyle;
                    }
                    lastRow = worksheet.LastRowUsed().RowNumber();
                    // Only DANE_ZN and DANE_BN tables get a row of column titles taken from the
                    // DataColumn names; every other table is written as plain rows.
                    if (table.Prefix == TypDanychExport.DANE_ZN.ToString() || table.Prefix == TypDanychExport.DANE_BN.ToString())
                    {
                        //tytuł kolumny
                        var exportRow = worksheet.Row(lastRow + 1);
                        //bez columntitle ustawi nam to w wierszu z naglowkiem tabeli
                        if (table.Prefix == TypDanychExport.DANE_BN.ToString())
                        {
                            // For DANE_BN, one row is inserted above the column-title row before
                            // the titles are written.
                            exportRow.InsertRowsAbove(1);
                        }
                        for (int ColumnNumber = 0; ColumnNumber < table.Columns.Count; ColumnNumber++)
                        {
                            // A blank first column name marks the first column as row labels;
                            // after the data is written, that column is made bold and resized.
                            if (ColumnNumber == 0 && table.Columns[ColumnNumber].ColumnName.Trim() == "")
                            {
                                isThereColumnHeader = true;
                            }
                            exportRow.Cell(ColumnNumber + 1).Value = table.Columns[ColumnNumber].ColumnName;
                        }
                        exportRow.Style = columnTitleStyle;
                    }

                    lastRow = worksheet.LastRowUsed().RowNumber();

                    //dane
                    var currentCell = worksheet.Cell(lastRow + 1, 1);
                    // InsertData writes the rows starting in column A one row below the last used
                    // row and returns the range it filled, which the steps below style.
                    var tablerange = currentCell.InsertData(table.Rows);


                    // Column widths are fitted only over rows lastRow to lastRow+5, the row above
                    // the block and its first few rows, so later long values don't widen the
                    // columns.
                    worksheet.Columns().AdjustToContents(lastRow, lastRow + 5);

                    //naglowkek/stopka/odstep
                    if (table.Prefix == TypDanychExport.NAGLOWEK.ToString() || table.Prefix == TypDanychExport.STOPKA.ToString() )
                    {
                        // Header and footer blocks get one inserted row above them and bold text;
                        // continue skips the first-column handling for them.
                        tablerange.InsertRowsAbove(1);
                        tablerange.Style.Font.Bold = true;
                        continue;
                    }

                    if (isThereColumnHeader)
                    {
                        tablerange.Column(1).Style.Font.Bold = true;
                        worksheet.Column(1).AdjustToContents(tablerange.FirstRow().RowNumber(), tablerange.LastRow().RowNumber());
                    }

                    

                }
            }

            // The file is written only after every DataSet is laid out, so nothing is saved if an
            // earlier step throws.
            workbook.SaveAs(fileName);
        }
        /// <summary>
        /// Removes the characters Excel forbids in sheet names and cuts the result to 31
        /// characters; for example "Raport [A]: x/y" becomes "Raport A xy".
        /// </summary>
        private string VerifySheetName(string sheetName)
        {
            sheetName = new[] {'\\', '/', '?', '*', '[', ']', ':'}
            .Aggregate(sheetName, 
            (current, c) => current.Replace(c.ToString(), string.Empty));
            
            if (sheetName.Length > 31)
            {
                sheetName = sheetName.Substring(0, 31);
            }
            return sheetName;
        }
    }
}
