using System;
using System.Threading;

namespace SelroTro.ObiektyDanych.EksportComarchOptima
{
    /// <summary>
    /// Konfiguration class for data export in CSV format (changing separators etc...)
    /// </summary>
    public static class CSVKonfiguracja
    {
        /// <summary>
        /// Column fields separator
        /// </summary>
        public static char Separator { get; set; }

        /// <summary>
        /// Text delimiter character
        /// </summary>
        public static char Ogranicznik { get; set; }

        /// <summary>
        /// If true, all numeric values will be marked as text
        /// </summary>
        public static bool NumeryczneJakoTekst { get; set; }

        /// <summary>
        /// Array of unallownet special characters
        /// </summary>
        public static char[] NiedozwoloneZnaki { get; set; }

        public static bool CzyNaglowek
        {
            get { return _naglowek; }
            set { _naglowek = value; }
        }

        private static bool _naglowek = true;

        /// <summary>
        /// Starts as the culture of the thread that first touches this class, so restoring without
        /// a prior change still sets a known value.
        /// </summary>
        private static string _poprzedniSep = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;

        /// <summary>
        /// Ogranicza wartosc w tekst w zaleznosci czy typem parametru jest tekst
        /// </summary>
        /// <param name = "tekst"></param>
        /// <param name = "typ"></param>
        public static void OgraniczTekst(ref string tekst, Type typ)
        {
            // Numeric values, plain or nullable, are written without delimiters unless
            // NumeryczneJakoTekst is set; everything else, including arrays and strings, is
            // wrapped, so "abc" becomes "'abc'" when Ogranicznik is an apostrophe.
            tekst = IsNumeric(typ) && !NumeryczneJakoTekst ? tekst : OgraniczTekst(tekst);
        }

        /// <summary>
        /// filtrowanie i zmienia znaki
        /// </summary>
        /// <param name = "tekst"></param>
        public static void FiltrujNiedozwoloneZnaki(ref string tekst)
        {
            // NiedozwoloneZnaki has no default and must be set before this is called.
            foreach (var znak in NiedozwoloneZnaki)
            {
                tekst = tekst.Replace(znak, '_');
            }
        }

        /// <summary>
        /// Metoda do zmiany sepratora na liczbowy przekazany jako parametr. 
        /// !należy pamiętać o przywróceniu bieżącej kultury!
        /// </summary>
        /// <param name = "sep"></param>
        public static void ZmienSeparatorDziesietny(string sep)
        {
            // The separator is read again on every call, so calling this twice before restoring
            // saves the already changed value and the earlier one is lost.
            _poprzedniSep = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            // CurrentCulture can be read-only, so a clone is changed and assigned back instead of
            // editing it in place.
            System.Globalization.CultureInfo culture = (System.Globalization.CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
            culture.NumberFormat.NumberDecimalSeparator = sep;
            Thread.CurrentThread.CurrentCulture = culture;
        }

        /// <summary>
        /// Only the decimal separator is put back, on a new clone of the current culture; it
        /// applies to the calling thread only.
        /// </summary>
        public static void PrzywrocSeparatorDziesietny()
        {
            System.Globalization.CultureInfo culture = (System.Globalization.CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
            culture.NumberFormat.NumberDecimalSeparator = _poprzedniSep;
            Thread.CurrentThread.CurrentCulture = culture;
        }

        #region Private stuff

        /// <summary>
        /// Metoda zwraca wartosc ujeta w separatory tekstu co wynika z 
        /// RFC–4180.
        /// </summary>
        private static string OgraniczTekst(string tekst)
        {
            // Delimiters that already occur inside the text are not doubled or escaped here.
            string result = Ogranicznik + tekst + Ogranicznik;
            return result;
        }

        private static bool IsNumeric(Type typ)
        {
            // Arrays are never numeric, so they are always wrapped.
            if (typ.IsArray)
            {
                return false;
            }
            Type t = null;

            // Sprawdzenie czu parametr ma wartosc null, jesli nie nastepuje konwersaja
            // typu dane na odpowiedni typ danych. W przeciwnym wypadku
            // jest przypisywany oryginalny typ parametru "typ"
            t = Nullable.GetUnderlyingType(typ) ?? typ;
            switch (Type.GetTypeCode(t))
            {
                case TypeCode.Byte:
                case TypeCode.Decimal:
                case TypeCode.Double:
                case TypeCode.Int16:
                case TypeCode.Int32:
                case TypeCode.Int64:
                case TypeCode.SByte:
                case TypeCode.Single:
                case TypeCode.UInt16:
                case TypeCode.UInt32:
                case TypeCode.UInt64:
                    return true;
            }

            return false;
        }
        #endregion

    }
}
