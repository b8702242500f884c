/*
 * Exports documents for a date range into three text files (document headers, positions and
 * settlements), and imports payment records from a semicolon-separated file, matching each record
 * to receivables. Eksportuj walks every day, every branch and eight numbered steps, each step
 * picking a one-character document type. For each type it loads rows through ZWImportEksport, then
 * builds header lines with BuildHeaderLine or WriteCashSummaries and position lines with
 * BuildPositionLine. The payment method numbers found at the start of an export are read later by
 * BuildPositionLine, and documentKind is set by BuildHeaderLine and read within the same call.
 * Importuj checks and sets a lock file, processes one import file, writes a log, moves the file to
 * an archive folder and then removes the lock.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

using SelroTro.Zwrotnica;
using SelroTro.Ogolne;
using System.Text.RegularExpressions;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Holds state only between the start of an export and the line builders it calls; an instance
    /// keeps the last export's payment method numbers until the next export overwrites them.
    /// </summary>
    public class CLEksportXpertis
    {
        /// <summary>
        /// Set by BuildHeaderLine from the current row for every type except the one excluded by
        /// its first test, then used by the same call to choose a line prefix.
        /// </summary>
        private string documentKind;
        /// <summary>
        /// Reloaded from SposobPlatnosci at the start of every export; only read there to find the
        /// card and cash method numbers.
        /// </summary>
        private Dictionary<int, CLSposobPlatnosci> paymentMethods;
        /// <summary>
        /// Stays 0 until an export finds a method flagged 'T' as cash; when several are flagged,
        /// the last one enumerated wins.
        /// </summary>
        private int cashPaymentMethod;
        /// <summary>
        /// Compared with the payment method field of each cash position in BuildPositionLine to
        /// pick the card-style cash number; 0 until an export sets it.
        /// </summary>
        private int cardPaymentMethod;

        /// <summary>
        /// The lookups stay empty until Eksportuj fills them, so the line builders depend on being
        /// called from an export.
        /// </summary>
        public CLEksportXpertis()
        {
            this.paymentMethods = null;
            this.cashPaymentMethod = 0;
            this.cardPaymentMethod = 0;
        }

        /// <summary>
        /// Returns a catalog message after a full run or a cancel, or the exception's message when
        /// anything throws. zakupy, sprzedaz and kasa switch groups of steps on, and progres shows
        /// a two-level progress window that the user can cancel.
        /// </summary>
        public string Eksportuj(DateTime data_od, DateTime data_do, Boolean zakupy, Boolean sprzedaz, Boolean kasa, Boolean progres)
        {
            string result;
            try
            {
                // Widens the range to whole days: from midnight of the first day to 23:59:59 of
                // the last. Days 3 to 5 give loop days 3, 4 and 5, because day 5 at 00:00 is still
                // before 23:59:59. If data_do comes before data_od, no day runs.
                data_od = new DateTime(data_od.Year, data_od.Month, data_od.Day, 0, 0, 0);
                data_do = new DateTime(data_do.Year, data_do.Month, data_do.Day, 23, 59, 59);

                ZWImportEksport importEksport = new ZWImportEksport();
                string path = Path.Combine(CLOgolne.SciezkaImportEksport, MessageCatalog.mx(-967937662));
                // All three writers open with append off and Encoding.Default, so every run
                // replaces the earlier files, and the text is written in the system's ANSI code
                // page that ToLegacyCodePage prepares for.
                StreamWriter headerWriter = new StreamWriter(path, false, Encoding.Default);
                path = Path.Combine(CLOgolne.SciezkaImportEksport, MessageCatalog.mx(-967937537));
                StreamWriter positionWriter = new StreamWriter(path, false, Encoding.Default);
                path = Path.Combine(CLOgolne.SciezkaImportEksport, MessageCatalog.mx(-967937555));
                StreamWriter settlementWriter = new StreamWriter(path, false, Encoding.Default);
                FmProgressDuzy progress = null;
                this.paymentMethods = SposobPlatnosci.ZwrocSposobPlatnosci();

                // Scans every method and keeps the last flagged card and cash numbers. If none is
                // flagged, the field keeps its earlier value.
                foreach (CLSposobPlatnosci ds in this.paymentMethods.Values)
                {
                    if ((ds.KartaPlatnicza == 'T'))
                    {
                        this.cardPaymentMethod = ds.NrSposobuPlatnosci;
                    }

                    if (ds.Gotowka == 'T')
                    {
                        this.cashPaymentMethod = ds.NrSposobuPlatnosci;
                    }
                }
                Dictionary<int, CLFilia> branches = CLListaFilii.ZwrocWszystkieFilie();

                TimeSpan range = (data_do - data_od);

                if (progres)
                {
                    // range.Days counts whole days of the widened range, so one more is added. For
                    // 2 days and 3 branches, 1 day 23:59:59 gives Days 1, then 2 days, and the
                    // maximum is 3 × 2 × 8 = 48 main steps, one for each pass through the step
                    // loop below.
                    int days = range.Days + 1;
                    int steps = 8;
                    progress = new FmProgressDuzy("Eksport do systemu Xpertis.", 8, branches.Count * days * steps);
                    progress.Pokaz();
                }

                DateTime day = data_od;

                while ((DateTime.Compare(day, data_do) < 0))
                {
                    // Reset once per day but shared by all branches, so step 8 exports a cash
                    // register (Kasa_id) once per day even when several branches point to the same
                    // register.
                    List<int> exportedCashRegisters = new List<int>();

                    foreach (int branchId in branches.Keys)
                    {
                        // Per-branch guards for the two cash summary steps; they start false for
                        // each branch.
                        bool cashReportDone = false;
                        bool transferReportDone = false;
                        // Runs once for each day and branch, before any of the eight loads for
                        // that pair.
                        importEksport.UtworzTabXpertis(day, branchId);
                        string stepText = string.Empty;
                        char documentType = 'F';

                        // Step order and types: 1 'F', 3 'K' and 4 '@' when sprzedaz is set; 5 'P'
                        // and 7 'Z' when zakupy is set; 2 'G', 6 'T' and 8 '$' when kasa is set.
                        // Types come only from this table, and each branch in BuildPositionLine
                        // relies on it.
                        for (int step = 1; step <= 8; step++)
                        {
                            // The main progress step is counted before any skip, so skipped steps
                            // still fill the bar and its total matches the maximum set above.
                            if (progres)
                            {
                                progress.KrokGlowny();
                            }

                            if (step == 1)
                            {
                                if (!sprzedaz)
                                {
                                    continue;
                                }
                                documentType = 'F';
                                stepText = MessageCatalog.mx(-967937729);
                            }
                            if (step == 2)
                            {
                                // Uses the non-short-circuit |, so both operands are evaluated;
                                // the step runs only when kasa is set and no cash report has been
                                // written for this branch yet.
                                if (!kasa | cashReportDone)
                                {
                                    continue;
                                }
                                documentType = 'G';
                                stepText = MessageCatalog.mx(-967937784);
                                cashReportDone = true;
                            }
                            if (step == 3)
                            {
                                if (!sprzedaz)
                                {
                                    continue;
                                }
                                documentType = 'K';
                                stepText = MessageCatalog.mx(-967937717);
                            }
                            if (step == 4)
                            {
                                if (!sprzedaz)
                                {
                                    continue;
                                }
                                documentType = '@';
                                stepText = MessageCatalog.mx(-967937916);
                            }
                            if (step == 5)
                            {
                                if (!zakupy)
                                {
                                    continue;
                                }
                                documentType = 'P';
                                stepText = MessageCatalog.mx(-967937993);
                            }
                            if (step == 6)
                            {
                                if (!kasa | transferReportDone)
                                {
                                    continue;
                                }
                                documentType = 'T';
                                stepText = MessageCatalog.mx(-967938024);
                                transferReportDone = true;
                            }
                            if (step == 7)
                            {
                                if (!zakupy)
                                {
                                    continue;
                                }
                                documentType = 'Z';
                                stepText = MessageCatalog.mx(-967937971);
                            }
                            if (step == 8)
                            {
                                if (!kasa)
                                {
                                    continue;
                                }
                                // A register already exported for this day by an earlier branch is
                                // skipped, even though that branch's rows may differ.
                                if (exportedCashRegisters.Contains(branches[branchId].Kasa_id))
                                {
                                    continue;
                                }
                                documentType = '$';
                                stepText = MessageCatalog.mx(-967937122);
                                exportedCashRegisters.Add(branches[branchId].Kasa_id);
                            }

                            DataTable documents = importEksport.ZaladujDokumentyXpertis(day, documentType, branchId);
                            // Created fresh for each step, so duplicate detection for '@' works
                            // only among the rows of one step, for one day and branch.
                            Dictionary<string, int> writtenDocuments = new Dictionary<string, int>();

                            // Cash types write grouped summary headers instead of one header per
                            // row. Their positions are loaded with id 0 and a fixed catalog key,
                            // and BuildPositionLine gets a null row, which works only because its
                            // 'G'/'T' branch never reads the row.
                            if (documentType == 'G' || documentType == 'T')
                            {
                                this.WriteCashSummaries(documents, documentType, headerWriter, branchId);
                                string[] cashPositions = importEksport.ZaladujPozycjeXpertis(0, documentType, MessageCatalog.mx(-967958346));
                                foreach (string position in cashPositions)
                                {
                                    string positionLine = this.BuildPositionLine((DataRow)null, documentType, position, day, branchId);
                                    positionWriter.WriteLine(positionLine);
                                }
                                cashReportDone = true;
                            }
                            else
                            {
                                // The lower progress bar restarts for each non-cash type and is
                                // sized to its row count, so Krok advances it once per row.
                                if (progres)
                                {
                                    progress.ResetDolny();
                                    progress.ZmienTekst(stepText);
                                    progress.UstawZakres(documents.Rows.Count);
                                }

                                foreach (DataRow row in documents.Rows)
                                {
                                    if (progres)
                                    {
                                        progress.Krok();
                                        // A cancel closes the window and all three writers and
                                        // returns at once, leaving the files with the lines
                                        // written so far.
                                        if (progress.Anuluj)
                                        {
                                            progress.Zamknij();
                                            headerWriter.Close();
                                            positionWriter.Close();
                                            settlementWriter.Close();
                                            return MessageCatalog.mx(-967937085);
                                        }
                                    }

                                    string settlementLine = string.Empty;
                                    // Runs for every row, even '@' rows later skipped as
                                    // duplicates. It also sets documentKind and may fill
                                    // settlementLine.
                                    string headerLine = this.BuildHeaderLine(documentType.ToString(), row, out settlementLine, branchId);

                                    if (documentType == '@')
                                    {
                                        int count = 0;
                                        // '@' rows are grouped by their number column: only the
                                        // first row with a given number writes a header and loads
                                        // its positions. Later rows with the same number write
                                        // nothing but their settlement line.
                                        if (!writtenDocuments.TryGetValue(row[MessageCatalog.mx(-967952856)].ToString(), out count))
                                        {
                                            headerWriter.WriteLine(headerLine);
                                            writtenDocuments[row[MessageCatalog.mx(-967952856)].ToString()] = 0;
                                            // The position id comes from the row as text and is
                                            // parsed as an int. A non-integer value throws, and
                                            // the whole export ends with the exception message as
                                            // its result.
                                            string[] positions = importEksport.ZaladujPozycjeXpertis(int.Parse(row[MessageCatalog.mx(-967955416)].ToString()), documentType, MessageCatalog.mx(-967952973));
                                            foreach (string position in positions)
                                            {
                                                string positionLine = this.BuildPositionLine(row, documentType, position, day, branchId);
                                                positionWriter.WriteLine(positionLine);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        headerWriter.WriteLine(headerLine);
                                        // With the Cyrolia setting on, matching 'Z' documents keep
                                        // their header line but get no positions. Any settlement
                                        // line is still written below, because the skip leaves the
                                        // row loop before line 250 only for this case.
                                        if (documentType == 'Z' && CLOgolne.Cyrolia && row[MessageCatalog.mx(-967956046)].ToString() == MessageCatalog.mx(-967937078))
                                        {
                                            continue;
                                        }
                                        // Non-'@' types pass the row's own key column as the third
                                        // argument, where '@' passes a fixed catalog value.
                                        string[] positions = importEksport.ZaladujPozycjeXpertis(int.Parse(row[MessageCatalog.mx(-967955416)].ToString()), documentType, row[MessageCatalog.mx(-967957512)].ToString());
                                        foreach (string position in positions)
                                        {
                                            string positionLine = this.BuildPositionLine(row, documentType, position, day, branchId);
                                            // Empty results are dropped; BuildPositionLine returns
                                            // an empty string when its type matches none of its
                                            // branches.
                                            if (positionLine != string.Empty)
                                            {
                                                positionWriter.WriteLine(positionLine);
                                            }
                                        }
                                    }

                                    // Only BuildHeaderLine's settlement-producing types fill this;
                                    // the others leave it empty and nothing is written.
                                    if (settlementLine != string.Empty)
                                    {
                                        settlementWriter.WriteLine(settlementLine);
                                    }
                                }
                            }
                        }
                    }

                    // The date moves in whole days from midnight, so the loop ends after the day
                    // of data_do.
                    day = day.AddDays(1d);
                }

                if (progres)
                {
                    progress.Zamknij();
                }
                // The writers are closed only on this path and on cancel, which is what flushes
                // their buffered lines to disk.
                headerWriter.Close();
                positionWriter.Close();
                settlementWriter.Close();
                result = MessageCatalog.mx(-967937085);
            }
            catch (Exception ex)
            {
                // Any failure, such as a parse error, a missing column or an IO error, ends the
                // export and returns the message.
                result = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Turns one pipe-separated position string into an output line; which fields are read
        /// depends on the type group. row supplies document numbers and must not be null except for
        /// 'G' and 'T'.
        /// </summary>
        private string BuildPositionLine(DataRow row, char documentType, string position, DateTime day, int branchId)
        {
            // Clone gives a writable copy, because the installed culture's own format may be
            // read-only; only the copy gets the catalog decimal separator.
            NumberFormatInfo numberFormat = (NumberFormatInfo)CultureInfo.InstalledUICulture.NumberFormat.Clone();
            numberFormat.NumberDecimalSeparator = MessageCatalog.mx(-967953740);
            string line = string.Empty;
            // Commas become dots before splitting, so "12,50" and "12.50" reach the parser alike.
            // This also changes any comma inside text fields, such as the '$' description.
            string[] fields = position.Replace(',', '.').Split(new char[] { '|' });
            // Formatted with the invariant culture, so the same day always gives the same text
            // regardless of machine settings.
            string date = day.ToString(MessageCatalog.mx(-967959868), CultureInfo.InvariantCulture);

            if (documentType == 'F' || documentType == 'P' || documentType == 'Z' || documentType == '@' || documentType == 'K')
            {
                decimal price = decimal.Parse(fields[2], numberFormat);
                decimal taxAmount = decimal.Parse(fields[4], numberFormat);
                // Quantity is parsed with the thread's current culture, not with numberFormat like
                // the other amounts.
                decimal quantity = decimal.Parse(fields[1]);
                decimal netAmount = decimal.Parse(fields[3], numberFormat);
                decimal rate = decimal.Parse(fields[5], numberFormat);
                decimal grossAmount = netAmount + taxAmount;
                decimal adjustedPrice = price;
                // With tax present, the adjusted price is gross divided by the rate field, rounded
                // to 2 places with midpoints away from zero: gross 10.01 and rate 2 give 5.005,
                // then 5.01. With zero tax the original price is kept. A zero rate with nonzero
                // tax throws DivideByZeroException and ends the export.
                if (taxAmount != decimal.Zero)
                {
                    adjustedPrice = Math.Round(grossAmount / rate, 2, MidpointRounding.AwayFromZero);
                }

                // Computed for every type in this group, including 'P' and 'Z' where it is not
                // used, so their number column must still have the shape FormatDocumentNumber
                // expects.
                string number = FormatDocumentNumber(row[MessageCatalog.mx(-967952856)].ToString());
                string documentNumber;
                if (documentType == 'P' || documentType == 'Z')
                {
                    // Purchase types use another row column, trimmed and cut to at most 20
                    // characters; 25 characters keep the first 20.
                    documentNumber = row[MessageCatalog.mx(-967955026)].ToString();
                    documentNumber = documentNumber.Trim();
                    if (documentNumber.Length > 20)
                    {
                        documentNumber = documentNumber.Substring(0, 20);
                    }
                }
                else
                {
                    documentNumber = number;
                }

                // 'Z' positions are written with negated money fields (net 50 becomes -50), while
                // quantity and rate keep their sign.
                if (documentType == 'Z')
                {
                    netAmount = -netAmount;
                    price = -price;
                    grossAmount = -grossAmount;
                    adjustedPrice = -adjustedPrice;
                    taxAmount = -taxAmount;
                }

                string branch = this.FormatBranch(branchId);
                // The rate is passed twice, at two positions in the catalog format.
                line = string.Format(MessageCatalog.mx(-967937313), new object[] {
                    documentNumber,
                    branch,
                    quantity.ToString(MessageCatalog.mx(-967960380)),
                    netAmount.ToString(MessageCatalog.mx(-967960373), CultureInfo.InvariantCulture),
                    taxAmount.ToString(MessageCatalog.mx(-967960373), CultureInfo.InvariantCulture),
                    grossAmount.ToString(MessageCatalog.mx(-967960373), CultureInfo.InvariantCulture),
                    row[MessageCatalog.mx(-967962775)].ToString(),
                    price.ToString(MessageCatalog.mx(-967960373), CultureInfo.InvariantCulture),
                    rate.ToString(MessageCatalog.mx(-967937202), CultureInfo.InvariantCulture),
                    rate.ToString(MessageCatalog.mx(-967937202), CultureInfo.InvariantCulture),
                    adjustedPrice.ToString(MessageCatalog.mx(-967960373), CultureInfo.InvariantCulture) });
            }

            // Cash position layout: 0 quantity, 1 value, 2 total, 3 amount, 4 deduction, 6 payment
            // method number. The written difference is total minus deduction: 500 and 20 give 480.
            if (documentType == 'G' || documentType == 'T')
            {
                decimal amount = decimal.Parse(fields[3], numberFormat);
                decimal total = decimal.Parse(fields[2], numberFormat);
                decimal deduction = decimal.Parse(fields[4], numberFormat);
                decimal difference = total - deduction;
                decimal value = decimal.Parse(fields[1], numberFormat);
                decimal quantity = decimal.Parse(fields[0]);
                int paymentMethod = int.Parse(fields[6]);

                // The cash number starts with a default prefix, a card prefix when the payment
                // method matches cardPaymentMethod, or a 'T' prefix that overrides both. The day
                // and, for branches above 1, a suffix are then added. BuildCashHeaderLine builds
                // the same way, so headers and positions share cash numbers.
                string cashNumber = MessageCatalog.mx(-967966072);
                if (paymentMethod == this.cardPaymentMethod)
                {
                    cashNumber = MessageCatalog.mx(-967966078);
                }
                if (documentType == 'T')
                {
                    cashNumber = MessageCatalog.mx(-967963152);
                }
                cashNumber += date;
                if (branchId > 1)
                {
                    cashNumber += MessageCatalog.mx(-967937511);
                }

                string branch = this.FormatBranch(branchId);
                line = string.Format(MessageCatalog.mx(-967937536), new object[] {
                    cashNumber,
                    branch,
                    quantity.ToString(MessageCatalog.mx(-967960380)),
                    amount.ToString(MessageCatalog.mx(-967960373), CultureInfo.InvariantCulture),
                    difference.ToString(MessageCatalog.mx(-967960373), CultureInfo.InvariantCulture),
                    value.ToString(MessageCatalog.mx(-967960373), CultureInfo.InvariantCulture) });
            }

            // Settlement layout: 0 payment number, 2 description, 3 counter document, 5 amount, 6
            // settled document, 7 date.
            if (documentType == '$')
            {
                string counterDocument = fields[3];
                string description = fields[2];
                string paymentNumber = fields[0];
                decimal amount = decimal.Parse(fields[5], numberFormat);
                string settledDocument = fields[6];
                // When field 7 equals the catalog placeholder, the default DateTime is written
                // with the current culture's default format, not with the day format used
                // elsewhere.
                DateTime emptyDate = DateTime.MinValue;
                string cashDate = emptyDate.ToString();
                if (fields[7] != MessageCatalog.mx(-967954184))
                {
                    // Field 7 is read as a tick count through a double and a long, then formatted
                    // to the day.
                    cashDate = new DateTime((long)Convert.ToDouble(fields[7])).ToString(MessageCatalog.mx(-967959868), CultureInfo.InvariantCulture);
                }
                string cashNumber = FormatCashNumber(row[MessageCatalog.mx(-967952856)].ToString());

                // The settled document is replaced by the catalog placeholder unless the counter
                // document is non-empty, equals the settled document and does not start with a
                // given two-character code. Because || stops at the first true test, Substring is
                // reached only for non-empty values equal to the settled one.
                if (counterDocument == string.Empty || counterDocument != settledDocument || counterDocument.Substring(0, 2) == MessageCatalog.mx(-967936479))
                {
                    settledDocument = MessageCatalog.mx(-967936472);
                }
                else
                {
                    settledDocument = counterDocument;
                }

                // Numbers with either recognised prefix get the standard document format. The
                // others are mapped, by prefix, to the default or 'T' cash number for cashDate.
                // Every non-placeholder among them gets the branch suffix above branch 1, as cash
                // numbers do.
                if (settledDocument.StartsWith(MessageCatalog.mx(-967965687)) || settledDocument.StartsWith(MessageCatalog.mx(-967965705)))
                {
                    settledDocument = FormatDocumentNumber(settledDocument);
                }
                else
                {
                    if (settledDocument.StartsWith(MessageCatalog.mx(-967937432)))
                    {
                        settledDocument = MessageCatalog.mx(-967966072) + cashDate;
                    }
                    else if (settledDocument.StartsWith(MessageCatalog.mx(-967954407)))
                    {
                        settledDocument = MessageCatalog.mx(-967963152) + cashDate;
                    }
                    if (branchId > 1 && settledDocument != MessageCatalog.mx(-967936472))
                    {
                        settledDocument += MessageCatalog.mx(-967937511);
                    }
                }

                paymentNumber = FormatPaymentNumber(paymentNumber);
                string branch = this.FormatBranch(branchId);
                line = string.Format(MessageCatalog.mx(-967937441), new object[] {
                    cashNumber,
                    branch,
                    amount.ToString(MessageCatalog.mx(-967960373), CultureInfo.InvariantCulture),
                    description,
                    paymentNumber,
                    settledDocument });
            }

            // Empty when documentType matches none of the three groups; the caller skips empty
            // lines.
            return line;
        }

        /// <summary>
        /// Branch 4 is written as a catalog text; every other id is written as its plain number, so
        /// 2 becomes "2".
        /// </summary>
        private string FormatBranch(int branchId)
        {
            string result;
            if (branchId == 4)
            {
                result = MessageCatalog.mx(-967962738);
            }
            else
            {
                result = branchId.ToString();
            }
            return result;
        }

        /// <summary>
        /// Expects "PREFIX SEQ/part1/part2" with an optional fourth part. For "AB 0007/12/X", the
        /// sequence "0007" is parsed to 7 and formatted with the chosen sequence format, and the
        /// parts are joined with the catalog separator. Fewer than three slash parts, a prefix
        /// without a space or a non-numeric sequence throws.
        /// </summary>
        private static string FormatDocumentNumber(string number)
        {
            string[] parts = number.Split(new char[] { '/' });
            string[] prefix = parts[0].Split(new char[] { ' ' });
            string result = string.Empty;
            string sequenceFormat = MessageCatalog.mx(-967934565);
            // A given value in the third part is replaced, and a different sequence format is used
            // for that number.
            if (parts[2] == MessageCatalog.mx(-967934578))
            {
                parts[2] = MessageCatalog.mx(-967934477);
                sequenceFormat = MessageCatalog.mx(-967960434);
            }
            result = string.Format(MessageCatalog.mx(-967934470) + sequenceFormat + MessageCatalog.mx(-967934484), (object)prefix[0], (object)int.Parse(prefix[1])) + MessageCatalog.mx(-967963529) + parts[1] + MessageCatalog.mx(-967963529) + parts[2];
            // One prefix value uses its own format in place of the result built above; the parts
            // are joined the same way.
            if (prefix[0] == MessageCatalog.mx(-967964949))
            {
                result = string.Format(MessageCatalog.mx(-967934508), (object)prefix[0], (object)int.Parse(prefix[1])) + MessageCatalog.mx(-967963529) + parts[1] + MessageCatalog.mx(-967963529) + parts[2];
            }
            // Only a fourth part is kept; any parts after it are dropped.
            if (parts.Length == 4)
            {
                result = result + MessageCatalog.mx(-967963529) + parts[3];
            }
            return result;
        }

        /// <summary>
        /// Expects "PREFIX SEQ/part1" with an optional third part. The sequence is parsed as an
        /// int, so leading zeros are lost before formatting; a third part is appended with the
        /// separator, and anything further is dropped.
        /// </summary>
        private static string FormatPaymentNumber(string number)
        {
            string[] parts = number.Split(new char[] { '/' });
            string[] prefix = parts[0].Split(new char[] { ' ' });
            string result = string.Format(MessageCatalog.mx(-967934528), (object)prefix[0], (object)int.Parse(prefix[1]), (object)parts[1]);
            if (parts.Length == 3)
            {
                result = result + MessageCatalog.mx(-967963529) + parts[2];
            }
            return result;
        }

        /// <summary>
        /// Writes one cash header per date and flag group instead of one per document. Rows are
        /// split by a flag column into regular and flagged groups, the two amount columns are
        /// summed per group, and all regular groups are written before the flagged ones.
        /// </summary>
        private void WriteCashSummaries(DataTable documents, char documentType, StreamWriter writer, int branchId)
        {
            Dictionary<string, List<DataRow>> regularGroups = new Dictionary<string, List<DataRow>>();
            Dictionary<string, List<DataRow>> flaggedGroups = new Dictionary<string, List<DataRow>>();

            foreach (DataRow row in documents.Rows)
            {
                DateTime date = DateTime.Parse(row[MessageCatalog.mx(-967952455)].ToString());
                // The key joins the day text, a catalog separator and the branch. branchId is
                // fixed per call, so groups differ only by date; two days with one flagged row
                // give up to two regular groups and one flagged group.
                string key = date.ToString(MessageCatalog.mx(-967959868), CultureInfo.InvariantCulture);
                key = string.Concat((object)key, (object)MessageCatalog.mx(-967937239), (object)branchId);
                List<DataRow> group;
                if (row[MessageCatalog.mx(-967959415)].ToString() == MessageCatalog.mx(-967952908))
                {
                    if (!flaggedGroups.TryGetValue(key, out group))
                    {
                        group = new List<DataRow>();
                        flaggedGroups[key] = group;
                    }
                }
                else
                {
                    if (!regularGroups.TryGetValue(key, out group))
                    {
                        group = new List<DataRow>();
                        regularGroups[key] = group;
                    }
                }
                group.Add(row);
            }

            foreach (string groupKey in regularGroups.Keys)
            {
                List<DataRow> rows = regularGroups[groupKey];
                decimal amount = 0m;
                decimal secondAmount = 0m;
                foreach (DataRow groupRow in rows)
                {
                    // Amounts are parsed with the current culture, and an empty or non-numeric
                    // cell throws and ends the export.
                    amount += decimal.Parse(groupRow[MessageCatalog.mx(-967962908)].ToString());
                    secondAmount += decimal.Parse(groupRow[MessageCatalog.mx(-967934681)].ToString());
                }
                // Splitting on '$' gives the date text first and the branch from the second piece,
                // which is then passed on as text.
                string[] keyParts = groupKey.Split(new char[] { '$' });
                string branch = keyParts[1];
                writer.WriteLine(this.BuildCashHeaderLine(false, keyParts[0], secondAmount, amount, branch, documentType));
            }

            foreach (string groupKey in flaggedGroups.Keys)
            {
                List<DataRow> rows = flaggedGroups[groupKey];
                decimal amount = 0m;
                decimal secondAmount = 0m;
                foreach (DataRow groupRow in rows)
                {
                    amount += decimal.Parse(groupRow[MessageCatalog.mx(-967962908)].ToString());
                    secondAmount += decimal.Parse(groupRow[MessageCatalog.mx(-967934681)].ToString());
                }
                string[] keyParts = groupKey.Split(new char[] { '$' });
                string branch = keyParts[1];
                writer.WriteLine(this.BuildCashHeaderLine(true, keyParts[0], secondAmount, amount, branch, documentType));
            }
        }

        /// <summary>
        /// Builds one header line for a document row, choosing a layout by comparing the
        /// one-character type string with catalog values. settlementLine starts empty and is filled
        /// only by the two layouts that reference another document. The finished line goes through
        /// ToLegacyCodePage.
        /// </summary>
        private string BuildHeaderLine(string documentType, DataRow row, out string settlementLine, int branchId)
        {
            settlementLine = string.Empty;
            string number = string.Empty;
            string line = string.Empty;
            DateTime issueDate = DateTime.MinValue;
            DateTime documentDate = DateTime.MinValue;
            DateTime paymentDate = DateTime.MinValue;
            decimal totalAmount = 0m;
            string paymentForm = string.Empty;
            decimal currencyAmount = 0m;
            decimal exchangeRate = 0m;
            string symbol = string.Empty;

            // Shared fields are read for every type except the cash-report type, whose own branch
            // reads its columns at the end of this method.
            if (documentType != MessageCatalog.mx(-967937239))
            {
                number = FormatDocumentNumber(row[MessageCatalog.mx(-967952856)].ToString());
                this.documentKind = row[MessageCatalog.mx(-967959383)].ToString();
                issueDate = DateTime.Parse(row[MessageCatalog.mx(-967955065)].ToString());
                documentDate = DateTime.Parse(row[MessageCatalog.mx(-967952455)].ToString());
                paymentDate = DateTime.Parse(row[MessageCatalog.mx(-967955008)].ToString());
                // The total is the sum of two numeric columns; a DBNull value makes
                // Convert.ToDecimal throw.
                totalAmount = Convert.ToDecimal(row[MessageCatalog.mx(-967957731)]) + Convert.ToDecimal(row[MessageCatalog.mx(-967957747)]);
                paymentForm = MessageCatalog.mx(-967934697);
                // The second flag check runs after the first, so when both columns match, the
                // second payment form wins.
                if (row[MessageCatalog.mx(-967959417)].ToString() == MessageCatalog.mx(-967952908))
                {
                    paymentForm = MessageCatalog.mx(-967934606);
                }
                if (row[MessageCatalog.mx(-967959415)].ToString() == MessageCatalog.mx(-967952908))
                {
                    paymentForm = MessageCatalog.mx(-967934625);
                }
                currencyAmount = decimal.Parse(row[MessageCatalog.mx(-967962908)].ToString());
                exchangeRate = decimal.Parse(row[MessageCatalog.mx(-967955243)].ToString());
                // A rate equal to 1, including 1.0000 (decimal equality ignores scale), writes
                // both the currency amount and the rate as 0.
                if (exchangeRate == decimal.One)
                {
                    currencyAmount = 0m;
                    exchangeRate = 0m;
                }
                symbol = row[MessageCatalog.mx(-967937218)].ToString();
                // Symbols shorter than five characters are replaced by a catalog default.
                if (symbol.Length < 5)
                {
                    symbol = MessageCatalog.mx(-967960434);
                }
            }

            if (documentType == MessageCatalog.mx(-967952973))
            {
                string prefix = MessageCatalog.mx(-967965473);
                if (this.documentKind == MessageCatalog.mx(-967953959))
                {
                    prefix = MessageCatalog.mx(-967965499);
                }
                if (this.documentKind == MessageCatalog.mx(-967953588))
                {
                    prefix = MessageCatalog.mx(-967934655);
                }
                string branch = this.FormatBranch(branchId);
                line = string.Format(prefix + MessageCatalog.mx(-967937273), new object[] {
                    number,
                    MessageCatalog.mx(-967953588),
                    branch,
                    documentDate.ToString(MessageCatalog.mx(-967959868), CultureInfo.InvariantCulture),
                    issueDate.ToString(MessageCatalog.mx(-967959868), CultureInfo.InvariantCulture),
                    symbol,
                    totalAmount.ToString(MessageCatalog.mx(-967960373), CultureInfo.InvariantCulture),
                    paymentDate.ToString(MessageCatalog.mx(-967959868), CultureInfo.InvariantCulture),
                    paymentForm,
                    row[MessageCatalog.mx(-967958756)].ToString(),
                    currencyAmount.ToString(MessageCatalog.mx(-967960373), CultureInfo.InvariantCulture),
                    exchangeRate.ToString(MessageCatalog.mx(-967937202), CultureInfo.InvariantCulture) });
            }

            // Two types share one layout; the second uses another prefix and a negated total, so a
            // total of 120 is written as -120.
            if (documentType == MessageCatalog.mx(-967957805) || documentType == MessageCatalog.mx(-967956640))
            {
                string prefix = MessageCatalog.mx(-967934793);
                if (documentType == MessageCatalog.mx(-967956640))
                {
                    prefix = MessageCatalog.mx(-967934787);
                    totalAmount = -totalAmount;
                }
                // Trimmed and cut to 20 characters, as in the purchase position lines.
                string supplierNumber = row[MessageCatalog.mx(-967955026)].ToString();
                supplierNumber = supplierNumber.Trim();
                if (supplierNumber.Length > 20)
                {
                    supplierNumber = supplierNumber.Substring(0, 20);
                }
                // With Cyrolia on and a matching symbol, both amounts for this type are exported
                // as zero.
                if (documentType == MessageCatalog.mx(-967956640) && symbol == MessageCatalog.mx(-967937078) && CLOgolne.Cyrolia)
                {
                    totalAmount = 0m;
                    currencyAmount = 0m;
                }
                string branch = this.FormatBranch(branchId);
                line = string.Format(prefix + MessageCatalog.mx(-967934813), new object[] {
                    supplierNumber,
                    MessageCatalog.mx(-967953588),
                    branch,
                    issueDate.ToString(MessageCatalog.mx(-967959868), CultureInfo.InvariantCulture),
                    documentDate.ToString(MessageCatalog.mx(-967959868), CultureInfo.InvariantCulture),
                    symbol,
                    totalAmount.ToString(MessageCatalog.mx(-967960373), CultureInfo.InvariantCulture),
                    paymentDate.ToString(MessageCatalog.mx(-967959868), CultureInfo.InvariantCulture),
                    paymentForm,
                    number,
                    row[MessageCatalog.mx(-967958756)].ToString(),
                    currencyAmount.ToString(MessageCatalog.mx(-967960373), CultureInfo.InvariantCulture),
                    exchangeRate.ToString(MessageCatalog.mx(-967937202), CultureInfo.InvariantCulture) });
            }

            // Same prefix choice and layout as the next type, but the exchange data is kept. The
            // settlement line links this number to the formatted number of the reference column.
            if (documentType == MessageCatalog.mx(-967956632))
            {
                string prefix = MessageCatalog.mx(-967965053);
                if (this.documentKind == MessageCatalog.mx(-967953959))
                {
                    prefix = MessageCatalog.mx(-967965047);
                }
                if (this.documentKind == MessageCatalog.mx(-967953588))
                {
                    prefix = MessageCatalog.mx(-967965493);
                }
                string reference = FormatDocumentNumber(row[MessageCatalog.mx(-967954623)].ToString());
                string branch = this.FormatBranch(branchId);
                line = string.Format(prefix + MessageCatalog.mx(-967934766), new object[] {
                    number,
                    MessageCatalog.mx(-967953588),
                    branch,
                    documentDate.ToString(MessageCatalog.mx(-967959868), CultureInfo.InvariantCulture),
                    documentDate.ToString(MessageCatalog.mx(-967959868), CultureInfo.InvariantCulture),
                    symbol,
                    totalAmount.ToString(MessageCatalog.mx(-967960373), CultureInfo.InvariantCulture),
                    paymentDate.ToString(MessageCatalog.mx(-967959868), CultureInfo.InvariantCulture),
                    paymentForm,
                    row[MessageCatalog.mx(-967958756)].ToString(),
                    currencyAmount.ToString(MessageCatalog.mx(-967960373), CultureInfo.InvariantCulture),
                    exchangeRate.ToString(MessageCatalog.mx(-967937202), CultureInfo.InvariantCulture) });
                settlementLine = string.Format(prefix + MessageCatalog.mx(-967934950), (object)number, (object)branch, (object)reference);
            }

            if (documentType == MessageCatalog.mx(-967958357))
            {
                string prefix = MessageCatalog.mx(-967965053);
                if (this.documentKind == MessageCatalog.mx(-967953959))
                {
                    prefix = MessageCatalog.mx(-967965047);
                }
                if (this.documentKind == MessageCatalog.mx(-967953588))
                {
                    prefix = MessageCatalog.mx(-967965493);
                }
                // This type always writes a zero rate and drops the currency amount when it equals
                // the total. Its second field comes from a flag column instead of a fixed catalog
                // value.
                exchangeRate = 0m;
                if (currencyAmount == totalAmount)
                {
                    currencyAmount = 0m;
                }
                string reference = FormatDocumentNumber(row[MessageCatalog.mx(-967954623)].ToString());
                string branch = this.FormatBranch(branchId);
                string flag = MessageCatalog.mx(-967953588);
                if (row[MessageCatalog.mx(-967934861)].ToString() == MessageCatalog.mx(-967952908))
                {
                    flag = MessageCatalog.mx(-967952908);
                }
                line = string.Format(prefix + MessageCatalog.mx(-967934766), new object[] {
                    number,
                    flag,
                    branch,
                    documentDate.ToString(MessageCatalog.mx(-967959868), CultureInfo.InvariantCulture),
                    documentDate.ToString(MessageCatalog.mx(-967959868), CultureInfo.InvariantCulture),
                    symbol,
                    totalAmount.ToString(MessageCatalog.mx(-967960373), CultureInfo.InvariantCulture),
                    paymentDate.ToString(MessageCatalog.mx(-967959868), CultureInfo.InvariantCulture),
                    paymentForm,
                    row[MessageCatalog.mx(-967958756)].ToString(),
                    currencyAmount.ToString(MessageCatalog.mx(-967960373), CultureInfo.InvariantCulture),
                    exchangeRate.ToString(MessageCatalog.mx(-967937202), CultureInfo.InvariantCulture) });
                settlementLine = string.Format(prefix + MessageCatalog.mx(-967934950), (object)number, (object)branch, (object)reference);
            }

            // Cash-report headers carry only the cash number and the open and close dates.
            if (documentType == MessageCatalog.mx(-967937239))
            {
                number = FormatCashNumber(row[MessageCatalog.mx(-967952856)].ToString());
                DateTime openDate = DateTime.Parse(row[MessageCatalog.mx(-967934877)].ToString());
                DateTime closeDate = DateTime.Parse(row[MessageCatalog.mx(-967934881)].ToString());
                string branch = this.FormatBranch(branchId);
                line = string.Format(MessageCatalog.mx(-967934903), new object[] {
                    number,
                    MessageCatalog.mx(-967953588),
                    branch,
                    openDate.ToString(MessageCatalog.mx(-967959868), CultureInfo.InvariantCulture),
                    closeDate.ToString(MessageCatalog.mx(-967959868), CultureInfo.InvariantCulture) });
            }

            // Only lines from this method are converted as a whole; BuildCashHeaderLine converts
            // just its payment form.
            return ToLegacyCodePage(line);
        }

        /// <summary>
        /// Expects "N/rest": the first part is parsed as an int and formatted with the second. If
        /// the catalog suffix appears anywhere in the input, it is appended again at the end. An
        /// input without a slash throws.
        /// </summary>
        private static string FormatCashNumber(string number)
        {
            string[] parts = number.Split(new char[] { '/' });
            string result = MessageCatalog.mx(-967936215) + string.Format(MessageCatalog.mx(-967936187), (object)int.Parse(parts[0]), (object)parts[1]);
            if (number.IndexOf(MessageCatalog.mx(-967937511)) != -1)
            {
                result += MessageCatalog.mx(-967937511);
            }
            return result;
        }

        /// <summary>
        /// branchId arrives as text from the group key and is converted with PBExtensions.ToInt for
        /// the suffix test and for FormatBranch. The flagged group selects the card-style cash
        /// number and the second payment form; type 'T' overrides the number.
        /// </summary>
        private string BuildCashHeaderLine(bool flagged, string date, decimal secondAmount, decimal amount, string branchId, char documentType)
        {
            string paymentForm = MessageCatalog.mx(-967934606);
            string cashNumber = MessageCatalog.mx(-967966072);
            if (flagged)
            {
                cashNumber = MessageCatalog.mx(-967966078);
                paymentForm = MessageCatalog.mx(-967934625);
            }
            if (documentType == 'T')
            {
                cashNumber = MessageCatalog.mx(-967963152);
            }
            cashNumber += date;
            if (PBExtensions.ToInt((object)branchId) > 1)
            {
                cashNumber += MessageCatalog.mx(-967937511);
            }
            string branch = this.FormatBranch(PBExtensions.ToInt((object)branchId));
            string line = string.Format(MessageCatalog.mx(-967934037), new object[] {
                cashNumber,
                MessageCatalog.mx(-967953588),
                branch,
                date,
                date,
                MessageCatalog.mx(-967960434),
                amount.ToString(MessageCatalog.mx(-967960373), CultureInfo.InvariantCulture),
                date,
                ToLegacyCodePage(paymentForm) });
            return line;
        }

        /// <summary>
        /// Replaces only these three lowercase characters with substitutes before the text is
        /// written with Encoding.Default; all other characters, uppercase forms included, pass
        /// unchanged.
        /// </summary>
        private string ToLegacyCodePage(string text)
        {
            text = text.Replace('ł', '\u0088');
            text = text.Replace('ó', '˘');
            text = text.Replace('ą', 'Ą');
            return text;
        }

        /// <summary>
        /// Returns only the error texts; the full log, including successes, goes to a file next to
        /// the import file. Only one file is processed per call.
        /// </summary>
        public List<string> Importuj(bool progres, string uzytkownik)
        {
            List<string> log = new List<string>();
            List<string> errors = new List<string>();
            ZWWierzytelnosc receivables = new ZWWierzytelnosc();
            ZWImportEksport importEksport = new ZWImportEksport();
            string lockOwner = this.ReadImportLock();

            // Any content in the lock file blocks the import and is reported. An empty lock file
            // yields null from ReadLine, which also differs from string.Empty and blocks.
            if (lockOwner != string.Empty)
            {
                errors.Add(MessageCatalog.mx(-967933981) + lockOwner);
                return errors;
            }

            // Files are sorted with the default string comparer and reversed, so the file last in
            // name order is taken.
            string[] files = Directory.GetFiles(CLOgolne.SciezkaImportEksport, MessageCatalog.mx(-967933996));
            Array.Sort<string>(files);
            Array.Reverse(files);
            if (files.Length == 0)
            {
                errors.Add(MessageCatalog.mx(-967933992));
                return errors;
            }

            // Set after the checks and before the try, so every path that sets the lock also
            // reaches the unlock at the end.
            this.SetImportLock(true, uzytkownik);
            string fileName = files[0];
            FmProgress progress = null;
            try
            {
                log.Add(MessageCatalog.mx(-967934148));
                log.Add(MessageCatalog.mx(-967934195) + uzytkownik);
                log.Add(MessageCatalog.mx(-967934098) + DateTime.Now.ToString());
                log.Add(MessageCatalog.mx(-967934127) + (progres ? MessageCatalog.mx(-967934282) : MessageCatalog.mx(-967934140)));
                log.Add(MessageCatalog.mx(-967934301));
                string[] lines = File.ReadAllLines(fileName, Encoding.Default);
                decimal expectedAmount = 0m;

                if (progres)
                {
                    progress = new FmProgress(MessageCatalog.mx(-967934293), lines.Length, 1);
                    progress.UkryjAnuluj();
                    progress.Pokaz();
                }

                foreach (string line in lines)
                {
                    if (line == string.Empty)
                    {
                        continue;
                    }
                    // Field layout: 0 document, 1 expected base amount, 2 base amount, 3 amount, 4
                    // date, 5 account, 6 side flag, 7 pipe-separated list. A line with fewer
                    // fields throws to the outer catch and stops the rest of the file.
                    string[] fields = line.Split(new char[] { ';' });
                    // On failure TryParse sets expectedAmount to 0, so an earlier line's value
                    // never carries over.
                    decimal.TryParse(fields[1], out expectedAmount);
                    if (progres)
                    {
                        progress.ZmienTekst(fields[0]);
                        progress.Krok();
                    }

                    decimal amount = 0m;
                    decimal baseAmount = 0m;
                    DateTime paymentDate;
                    // Only the last five characters of the account are kept; a shorter account
                    // throws and ends the import.
                    string account = fields[5].Substring(fields[5].Length - 5);
                    // Field 6 chooses between two sides; any value other than the one tested
                    // selects the second side.
                    string side = fields[6] == MessageCatalog.mx(-967934242) ? MessageCatalog.mx(-967953588) : MessageCatalog.mx(-967956640);
                    string[] amounts = fields[7].Split(new char[] { '|' });
                    decimal reportedAmount = 0m;
                    decimal reportedBaseAmount = 0m;
                    if (amounts.Length == 5)
                    {
                        reportedAmount = PBExtensions.ToDecimal((object)amounts[4]);
                        reportedBaseAmount = PBExtensions.ToDecimal((object)amounts[3]);
                    }

                    try
                    {
                        // On the second side both amounts are made positive. A value
                        // Convert.ToDecimal cannot read logs an error and skips only this line.
                        if (side == MessageCatalog.mx(-967956640))
                        {
                            baseAmount = Math.Abs(Convert.ToDecimal(fields[2]));
                            amount = Math.Abs(Convert.ToDecimal(fields[3]));
                        }
                        else
                        {
                            baseAmount = Convert.ToDecimal(fields[2]);
                            amount = Convert.ToDecimal(fields[3]);
                        }
                    }
                    catch
                    {
                        log.Add(line + MessageCatalog.mx(-967934268) + string.Format(MessageCatalog.mx(-967934261), (object)fields[0]));
                        errors.Add(string.Format(MessageCatalog.mx(-967934261), (object)fields[0]));
                        continue;
                    }

                    // Regex groups 1, 2 and 3 become year, month and day. A match with an
                    // impossible date, such as month 13, throws and ends the whole import.
                    Regex datePattern = new Regex(MessageCatalog.mx(-967934378));
                    Match dateMatch = datePattern.Match(fields[4]);
                    if (dateMatch.Success)
                    {
                        paymentDate = new DateTime(Convert.ToInt32(dateMatch.Groups[1].Value), Convert.ToInt32(dateMatch.Groups[2].Value), Convert.ToInt32(dateMatch.Groups[3].Value));
                    }
                    else
                    {
                        log.Add(line + MessageCatalog.mx(-967934268) + string.Format(MessageCatalog.mx(-967934391), (object)fields[0]));
                        errors.Add(string.Format(MessageCatalog.mx(-967934391), (object)fields[0]));
                        continue;
                    }

                    string documentNumber = null;
                    if (side == MessageCatalog.mx(-967953588))
                    {
                        try
                        {
                            // Rebuilds the document number from "PREFIX SEQ/part1/part2[/part3]".
                            // With two spaces after the prefix, the sequence comes from the third
                            // piece. "AB 07/3/5" gives sequence 7. Any failure leaves an empty
                            // number for the lookup.
                            string[] parts = fields[0].Split(new char[] { '/' });
                            if (parts[0].Contains(MessageCatalog.mx(-967964949)) && !parts[0].Contains(MessageCatalog.mx(-967935516)))
                            {
                                parts[0] = parts[0].Replace(MessageCatalog.mx(-967964949), MessageCatalog.mx(-967935516));
                            }
                            string[] prefix = parts[0].Split(new char[] { ' ' });
                            string sequence = prefix[1];
                            if (sequence == string.Empty && prefix.Length == 3)
                            {
                                sequence = prefix[2];
                            }
                            // A third part whose integer value is below 2013 gets a catalog prefix
                            // before the number is rebuilt.
                            if (PBExtensions.ToInt((object)parts[2]) < 2013)
                            {
                                parts[2] = MessageCatalog.mx(-967935511) + parts[2];
                            }
                            documentNumber = prefix[0] + MessageCatalog.mx(-967934301) + int.Parse(sequence).ToString() + MessageCatalog.mx(-967963529) + parts[1] + MessageCatalog.mx(-967963529) + parts[2];
                            if (parts.Length > 3)
                            {
                                documentNumber = documentNumber + MessageCatalog.mx(-967963529) + parts[3];
                            }
                        }
                        catch
                        {
                            documentNumber = string.Empty;
                        }
                    }
                    else
                    {
                        // Second-side numbers lose two catalog substrings and everything from the
                        // first '~', so "X12~A" becomes "X12".
                        documentNumber = fields[0];
                        documentNumber = documentNumber.Replace(MessageCatalog.mx(-967935536), string.Empty).Replace(MessageCatalog.mx(-967935547), string.Empty);
                        int tildeIndex = documentNumber.IndexOf('~');
                        if (tildeIndex > -1)
                        {
                            documentNumber = documentNumber.Substring(0, tildeIndex);
                        }
                    }

                    DataTable dueData = importEksport.ZwrocDaneDoZaplatyNew(documentNumber, side);
                    DataRow[] found = dueData.Select();
                    if (found.Length == 0)
                    {
                        log.Add(line + MessageCatalog.mx(-967934268) + string.Format(MessageCatalog.mx(-967935540), (object)fields[0], (object)account));
                        errors.Add(string.Format(MessageCatalog.mx(-967935540), (object)fields[0], (object)account));
                        continue;
                    }

                    List<DataRow> matches = new List<DataRow>();
                    // First side: only the first row found is used. Second side: rows match when
                    // their account, minus its first character, equals the file account minus its
                    // first character, so "12345" and "A2345" match. A row with an empty account
                    // logs an error, and the scan goes on.
                    foreach (DataRow row in found)
                    {
                        if (side == MessageCatalog.mx(-967953588))
                        {
                            matches.Add(row);
                            break;
                        }
                        if (row[MessageCatalog.mx(-967935655)].ToString() != string.Empty)
                        {
                            string rowAccount = row[MessageCatalog.mx(-967935655)].ToString();
                            if (rowAccount.Substring(1) == account.Substring(1))
                            {
                                matches.Add(row);
                            }
                        }
                        else
                        {
                            log.Add(line + MessageCatalog.mx(-967934268) + string.Format(MessageCatalog.mx(-967935672), (object)fields[0]));
                            errors.Add(string.Format(MessageCatalog.mx(-967935672), (object)fields[0]));
                        }
                    }

                    if (matches.Count == 0)
                    {
                        log.Add(line + MessageCatalog.mx(-967934268) + string.Format(MessageCatalog.mx(-967935758), (object)fields[0], (object)account));
                        errors.Add(string.Format(MessageCatalog.mx(-967935758), (object)fields[0], (object)account));
                        continue;
                    }

                    foreach (DataRow match in matches)
                    {
                        // In the default currency the base amount replaces the amount. The
                        // variable is reassigned, so later matches for this line also see the
                        // replaced value.
                        if (int.Parse(match[MessageCatalog.mx(-967953630)].ToString()) == CLOgolne.WalutaDomyslna)
                        {
                            amount = baseAmount;
                        }
                        decimal net = Convert.ToDecimal(match[MessageCatalog.mx(-967953951)]);
                        decimal tax = Convert.ToDecimal(match[MessageCatalog.mx(-967935965)]);
                        decimal total = net + tax;
                        int receivableId = Convert.ToInt32(match[MessageCatalog.mx(-967935974)]);

                        // Existing payments are summed, and the file amount counts as the total
                        // paid so far. With total 100 and 30 paid, a file amount of 100 leaves 70
                        // and settles, since 100-70-30 = 0. A file amount of 80 leaves 50, a
                        // partial payment with 20 still open. A file amount not above the amount
                        // paid writes nothing.
                        if (side == MessageCatalog.mx(-967953588))
                        {
                            DataTable paymentData = receivables.ZwrocListeSplatWierzytelnosci(receivableId);
                            DataRow[] payments = paymentData.Select();
                            decimal paid = 0m;
                            decimal paidBase = 0m;
                            if (payments.Length != 0)
                            {
                                foreach (DataRow payment in payments)
                                {
                                    paid += PBExtensions.ToDecimal(payment[MessageCatalog.mx(-967935989)]);
                                    paidBase += PBExtensions.ToDecimal(payment[MessageCatalog.mx(-967935875)]);
                                }
                            }
                            if (Math.Abs(amount) > Math.Abs(paid))
                            {
                                amount -= paid;
                                baseAmount -= paidBase;
                                if (amount != decimal.Zero && Math.Round(total - amount - paid, 2, MidpointRounding.AwayFromZero) == decimal.Zero)
                                {
                                    receivables.ZapiszSplate(receivableId, amount, baseAmount, paymentDate, true, 'T', User.CurrentUser.Uzyt_id);
                                }
                                else if (amount != decimal.Zero && Math.Round(Math.Abs(total) - Math.Abs(amount) - Math.Abs(paid), 2, MidpointRounding.AwayFromZero) > decimal.Zero)
                                {
                                    receivables.ZapiszSplate(receivableId, amount, baseAmount, paymentDate, false, 'T', User.CurrentUser.Uzyt_id);
                                }
                                else
                                {
                                    log.Add(line + MessageCatalog.mx(-967934268) + string.Format(MessageCatalog.mx(-967935893), (object)fields[0]));
                                    errors.Add(string.Format(MessageCatalog.mx(-967935893), (object)fields[0]));
                                }
                            }
                        }

                        if (side == MessageCatalog.mx(-967956640))
                        {
                            // Second side: earlier payments are removed first; if that fails, the
                            // record is logged and no new payment is saved.
                            if (!receivables.UsunSplatyWierzytelnosciNew(receivableId))
                            {
                                log.Add(line + MessageCatalog.mx(-967934268) + string.Format(MessageCatalog.mx(-967935043), (object)fields[0]));
                                errors.Add(string.Format(MessageCatalog.mx(-967935043), (object)fields[0]));
                            }
                            else
                            {
                                bool settled = false;
                                // Settlement is decided in order: base amount equal to field 1,
                                // amount equal to total, amount below total (not settled),
                                // otherwise settled. When settled, the amounts are replaced by the
                                // row's own base column and total.
                                if (baseAmount == expectedAmount)
                                {
                                    settled = true;
                                }
                                else if (amount == total)
                                {
                                    settled = true;
                                }
                                else if (Math.Abs(amount) < Math.Abs(total))
                                {
                                    settled = false;
                                }
                                else
                                {
                                    if (side == MessageCatalog.mx(-967953588))
                                    {
                                        log.Add(line + MessageCatalog.mx(-967934268) + string.Format(MessageCatalog.mx(-967935893), (object)fields[0]));
                                        errors.Add(string.Format(MessageCatalog.mx(-967935893), (object)fields[0]));
                                    }
                                    settled = true;
                                }

                                if (settled)
                                {
                                    baseAmount = Convert.ToDecimal(match[MessageCatalog.mx(-967934996)]);
                                    amount = total;
                                }

                                // Without the progress window, a fixed id of 2 is passed instead
                                // of the current user's id.
                                int userId = 2;
                                if (progres)
                                {
                                    userId = User.CurrentUser.Uzyt_id;
                                }
                                // Always true on this side, so the decision above only controls
                                // whether the amounts are replaced; the saved flag is always true.
                                if (side == MessageCatalog.mx(-967956640))
                                {
                                    settled = true;
                                }

                                // 'b' is logged as an error, 's' and any other status are logged
                                // as success with different texts.
                                char status = receivables.ZapiszSplateImport(receivableId, amount, baseAmount, paymentDate, settled, 'T', userId);
                                if (status == 'b')
                                {
                                    log.Add(line + MessageCatalog.mx(-967934268) + string.Format(MessageCatalog.mx(-967935013), (object)fields[0]));
                                    errors.Add(string.Format(MessageCatalog.mx(-967935013), (object)fields[0]));
                                }
                                else if (status == 's')
                                {
                                    log.Add(line + MessageCatalog.mx(-967935124));
                                }
                                else
                                {
                                    log.Add(line + MessageCatalog.mx(-967935153));
                                }
                            }
                        }
                    }
                }

                if (progres)
                {
                    progress.Zamknij();
                }
            }
            catch (Exception ex)
            {
                // Any unexpected error stops the rest of the file, keeps what was saved so far and
                // adds one generic error. The file is still logged, archived and unlocked below.
                if (progres && progress != null)
                {
                    progress.Zamknij();
                }
                log.Add(ex.Message);
                errors.Add(MessageCatalog.mx(-967935308));
            }

            // The log is written before the move, so its name and folder come from the original
            // file. Archiving keeps the next run from picking the same file.
            this.WriteImportLog(fileName, log.ToArray());
            ArchiveImportFile(fileName);
            this.SetImportLock(false, uzytkownik);
            return errors;
        }

        /// <summary>
        /// The lock path is built by plain concatenation, not Path.Combine, so the separator has to
        /// come from one of the two parts. Returns the first line, null for an empty file, or an
        /// empty string when no lock exists.
        /// </summary>
        private string ReadImportLock()
        {
            string result;
            if (File.Exists(CLOgolne.SciezkaImportEksport + MessageCatalog.mx(-967935425)))
            {
                StreamReader reader = new StreamReader(CLOgolne.SciezkaImportEksport + MessageCatalog.mx(-967935425));
                string line = reader.ReadLine();
                reader.Close();
                result = line;
            }
            else
            {
                result = string.Empty;
            }
            return result;
        }

        /// <summary>
        /// Any existing lock is deleted first. Locking then writes a new file with the machine
        /// name, a catalog separator and the user; unlocking only deletes.
        /// </summary>
        private void SetImportLock(bool locked, string userName)
        {
            if (File.Exists(CLOgolne.SciezkaImportEksport + MessageCatalog.mx(-967935425)))
            {
                File.Delete(CLOgolne.SciezkaImportEksport + MessageCatalog.mx(-967935425));
            }
            if (locked)
            {
                StreamWriter writer = new StreamWriter(CLOgolne.SciezkaImportEksport + MessageCatalog.mx(-967935425));
                writer.WriteLine(Environment.MachineName + MessageCatalog.mx(-967953805) + userName);
                writer.Close();
            }
        }

        /// <summary>
        /// The log goes into a subfolder of the import file's folder, named after the file.
        /// StreamWriter's default UTF-8 encoding is used here, while the import was read with
        /// Encoding.Default. Any error is swallowed, so logging never blocks archiving or
        /// unlocking.
        /// </summary>
        private void WriteImportLog(string fileName, string[] lines)
        {
            try
            {
                string directory = Path.GetDirectoryName(fileName);
                string name = Path.GetFileNameWithoutExtension(fileName);
                if (!Directory.Exists(directory + MessageCatalog.mx(-967935444)))
                {
                    Directory.CreateDirectory(directory + MessageCatalog.mx(-967935444));
                }
                StreamWriter writer = new StreamWriter(directory + MessageCatalog.mx(-967935471) + name + MessageCatalog.mx(-967935483));
                foreach (string line in lines)
                {
                    writer.WriteLine(line);
                }
                writer.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// File.Move throws when the target already exists; the error is swallowed, the file stays
        /// in place and the next import picks it again.
        /// </summary>
        private void ArchiveImportFile(string fileName)
        {
            try
            {
                string directory = Path.GetDirectoryName(fileName);
                string name = Path.GetFileName(fileName);
                if (!Directory.Exists(directory + MessageCatalog.mx(-967935478)))
                {
                    Directory.CreateDirectory(directory + MessageCatalog.mx(-967935478));
                }
                File.Move(fileName, directory + MessageCatalog.mx(-967935367) + name);
            }
            catch (Exception)
            {
            }
        }
    }
}
