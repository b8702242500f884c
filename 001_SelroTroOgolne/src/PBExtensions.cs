/*
 * Extension methods for lenient number and date conversion, tests for empty values and substrings,
 * matching of document kinds by character code, and a few date, key and limit checks. ToInt
 * returns 0 instead of failing, whereas ToDecimal and ToDateTime let Convert's exceptions through.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using SelroTro.Ogolne.Consts;
using SelroTro.Ogolne.Utilities;

namespace SelroTro.Ogolne
{
    public static class PBExtensions
    {
        #region ---------- Rynkowe key pressed dla pola decimal -------------

        /// <summary>
        /// The spaces are literal characters in this custom format, so 1234567.5 is shown as 1 234
        /// 567,50 under a culture with a comma decimal separator.
        /// </summary>
        private const string def_Ilosc_Rynkowa = "{0:### ### ##0.00}";

        #endregion

        #region ---------- To(Int32) rozbudowana Convert.ToInt32

        /// <summary>
        /// Any value Convert.ToInt32 rejects, such as non-numeric or too-large text, yields 0, and
        /// null gives 0 too. Fractions are rounded to the nearest integer with halves to even, so
        /// 2.5 becomes 2.
        /// </summary>
        public static int ToInt(this object dane)
        {
            try { return Convert.ToInt32(dane); }
            catch
            { return 0; }
        }

        /// <summary>
        /// Parsing is culture-invariant and allows surrounding white space and a leading sign;
        /// "12.5", overflow, empty and null all return 0.
        /// </summary>
        public static int ToInt(this string value)
        {
            Int32 _value;
            if (Int32.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out _value))
            {
                return _value;
            }
            return 0;
        }

        #endregion

        #region ---------- To(Decimal) rozbudowana Convert.ToDecimal

        /// <summary>
        /// Same pattern as def_Ilosc_Rynkowa, so ToStringIlosc and ToStringFromDecimal produce the
        /// same text.
        /// </summary>
        private const string DEF_STRING_DECIMAL_CONVERTION_FORMAT = "### ### ##0.00";

        public static string ToStringIlosc(this decimal dane)
        {
            return string.Format(def_Ilosc_Rynkowa, dane);
        }

        public static string ToStringFromDecimal(this decimal data)
        {
            return data.ToString(DEF_STRING_DECIMAL_CONVERTION_FORMAT);
        }

        /// <summary>
        /// A boxed decimal comes back unchanged, and null, empty or blank text gives 0. Otherwise
        /// commas become dots, and spaces and the group separator are removed before parsing, so "1
        /// 234,56" is parsed as "1234.56". Text that is still not a number throws FormatException.
        /// </summary>
        public static decimal ToDecimal(this object value)
        {
            if (value is decimal) return (decimal)value;

            var valueStr = value?.ToString();
            if (string.IsNullOrWhiteSpace(valueStr))
                return 0;

            var numberFormatInfo = FormatUtility.GetNumberFormatInfo(".");
            var groupSeperator = numberFormatInfo.NumberGroupSeparator;

            return Convert.ToDecimal(
                valueStr
                    .Replace(",", ".")
                    .Replace(" ", string.Empty)
                    .Replace(groupSeperator, string.Empty), numberFormatInfo);
        }

        #endregion

        #region ------------------- To(DateTime) rozbudowana Convert.ToDateTime

        /// <summary>
        /// Convert.ToDateTime returns DateTime.MinValue for null and parses strings with the
        /// current culture; other failures throw.
        /// </summary>
        public static DateTime ToDateTime(this object dane)
        {
            return Convert.ToDateTime(dane);
        }
        #endregion

        #region ---------------------- IsNotEmpty sprawdzenie czy dane jest puste ----

        /// <summary>
        /// DBNull.Value prints as an empty string, so it counts as empty; whitespace does not.
        /// </summary>
        public static bool IsNotEmpty(this object dane)
        {
            if (dane != null && dane.ToString() != "")
                return true;
            return false;
        }

        #endregion


        #region ---------------------- IsNotEmpty sprawdzenie czy dane jest puste ----

        /// <summary>
        /// False for null or an empty sequence; Any stops at the first element.
        /// </summary>
        public static bool IsNotEmpty<T>(this IEnumerable<T> source)
        {
            if (source == null)
                return false;

            return source.Any();
        }
        #endregion


        #region ---------------------- Contains czy ciag znakow jest zawarty w stringu -------

        /// <summary>
        /// Uses the culture-sensitive IndexOf(string); an empty ciag always matches, and a null
        /// dane throws.
        /// </summary>
        public static bool Contains(this string dane, string ciag)
        {
            if (dane.IndexOf(ciag) != -1)
            {
                return true;
            }
            return false;

        }

        /// <summary>
        /// A null source gives a null index, and null &gt;= 0 is false, so the result is false
        /// rather than an exception.
        /// </summary>
        public static bool Contains(this string source, string toCheck, StringComparison comp)
        {
            return source?.IndexOf(toCheck, comp) >= 0;
        }


        // http://stackoverflow.com/questions/21679763/c-sharp-linq-check-if-a-string-intersect-string-linq-string-array
        // http://stackoverflow.com/questions/1273201/how-can-i-check-if-string-contains-characters-from-a-list-of-characters
        #endregion


        #region ---------------- ContainsAny jeden ze znaków  jest zawarty w stringu -------

        // Przyklady
        // dokumentDef.DokumentRodzaj.Contains(DocumentType.Faktura_Sprzedaz)
        // dokumentDef.DokumentRodzaj.Contains(DocumentType.Faktura_Sprzedaz.ToString())
        // dokumentDef.DokumentRodzaj.Contains(((char)DocumentType.Faktura_Sprzedaz).ToString())
        public static bool Is(this string dokumentRodzaj, DocumentType rodzajDokumentu)
        {
            // Wraps the single type in an array, so the result is true when the character code of
            // rodzajDokumentu appears anywhere in dokumentRodzaj.
            return IsOneOf(dokumentRodzaj, new[] { rodzajDokumentu });
        }

        // dokumentDef.DokumentRodzaj.IsOneOf(new[] { DocumentType.Faktura_Sprzedaz, DocumentType.Faktura_Koryg_Sprzedaz});
        public static bool IsOneOf(this string dokumentRodzaj, DocumentType[] rodzajDokumentu)
        {
            // sztuczny trick aby Contains tylko jednego znaku sprawdzało tylko pierwszy score 
            return ContainsAny(dokumentRodzaj, string.Join("|", rodzajDokumentu.Select(x => ((char)x).ToString())));
        }


        /// <summary>
        /// Splits ciag on | and keeps only the first character of each piece, so "AB|C" searches
        /// for A and C. An empty piece, as in an empty ciag or "A||C", throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static bool ContainsAny(this string dane, string ciag)
        {
            string[] szukaj= ciag.Split('|');
            List<char> listaZnakow = new List<char>();
            // ciag rozdzielony przez |
            foreach (var znak in szukaj)
            {
                listaZnakow.Add(znak[0]);
            }

            if (dane.IndexOfAny(listaZnakow.ToArray()) != -1)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region -------------- IsLastDayOfMonth czy ostatni w miesiącu --- BulkDocument
        public static bool IsLastDayOfMonth (this  DateTime data)

        {
            DateTime ostatniDzien;

            // Goes to the first of the month, one month ahead and then one day back, so 28
            // February of a non-leap year returns true; December rolls into the next year, and the
            // time of day is ignored.
            var firstOfNextMonth = new DateTime( data.Year, data.Month, 1);
            firstOfNextMonth = firstOfNextMonth.AddMonths(1);
            ostatniDzien= firstOfNextMonth.AddDays(-1);

            if (data.Date == ostatniDzien.Date)
                return true;

            return false;
        }

        #endregion

        #region ---------------- IsEnter -- czy Enter -------
        public static bool IsEnter(this KeyPressEventArgs e)
        {
            // Character 13 is the carriage return that the Enter key produces in KeyPress.
            return (e.KeyChar == (char)13);
        }
        #endregion

        #region ---------- LimitToMax ----------
        //https://msdn.microsoft.com/en-us/library/bb383975.aspx
        public static decimal LimitToMax(this decimal value, decimal inclusiveMaximum)
        {
            // Sets only an upper bound: 150 with a maximum of 100 gives 100, while equal or
            // smaller values, negatives included, are returned unchanged.
            if (value > inclusiveMaximum)
                return inclusiveMaximum;

            return value;
        }
        #endregion



    }
}
