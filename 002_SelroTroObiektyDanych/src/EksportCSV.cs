using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Linq;
using System.Data.SqlTypes;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Collects rows as column-to-value dictionaries, then renders them all into one CSV text that
    /// Zapisz writes to disk.
    /// </summary>
    public class EksportCSV : CLEksport
    {
        public enum ZnakRozdzieleniaCSV { Srednik, Przecinek }

        //lista kolumn do eksportu
        private List<string> _kolumny = new List<string>();
        //lista eksportowanych wierszy, ze słownikiem kol-wartoļæ
        private List<Dictionary<string, object>> _wiersze = new List<Dictionary<string, object>>();

        private string _dokument = string.Empty;

        private Dictionary<string, object> Wiersz()
        {
            Dictionary<string, object> wiersz = _wiersze[_wiersze.Count - 1];
            return wiersz;
        }

        public object this[string pole]
        {
            set
            {
                // True when the column is new; the name reads the other way round. Columns keep
                // the order in which they were first set.
                bool pole_jest = !_kolumny.Contains(pole);
                if (pole_jest)
                {   // jeli nie ma jeszcze takiego pola to go dodaj do kolumn
                    _kolumny.Add(pole);
                }
                //wstaw wartoļę do pola słownika
                Wiersz()[pole] = value;
            }
        }

        /// <summary>
        /// Dodaje nowy pusty wiersz do słownika zawierajšcego wartoļci eksportowych wierszy 
        /// </summary>
        public void NowyWiersz()
        {
            _wiersze.Add(new Dictionary<string, object>());
        }

        /// <summary>
        /// Null and SQL null values become an empty cell. Midnight dates print as date only, e.g.
        /// 2020-05-01, and other dates get milliseconds.
        /// </summary>
        private string Wartosc(object w)
        {
            string wartosc;
            if (w == null)          //jeli null 
                wartosc = string.Empty;
            else if (w is INullable && ((INullable)w).IsNull)  // dodatkowo sprawdzenie dla typu 'INullable' 
                wartosc = string.Empty;
            else if (w is DateTime)     //jeli data to ewentualnie 3 miejsca dziesietne
            {
                if (((DateTime)w).TimeOfDay.TotalSeconds == 0)  // jeli nie ma czasu to sama data
                    wartosc = ((DateTime)w).ToString("yyyy-MM-dd");
                else
                    wartosc = ((DateTime)w).ToString("yyyy-MM-dd HH:mm:ss.fff");
            }
            else
            {
                wartosc = w.ToString();
                // Quotes any value holding either separator or a quote and doubles inner quotes,
                // e.g. a"b becomes "a""b". Values with line breaks are quoted as well.
                if (wartosc.Contains(",") || wartosc.Contains(";") || wartosc.Contains("\"") || wartosc.Contains("\n") || wartosc.Contains("\r"))
                    wartosc = "\"" + wartosc.Replace("\"", "\"\"") + "\"";
            }
            return wartosc;
        }

        /// <summary>
        /// Na podstawie danych uzupełnionych przez settery tworzy zawartoļę eksportowanego pliku CSV
        /// </summary>
        /// <param name="znakRozdzielenia">oddzielone kolumny znakami srednika lub przecinka</param>
        public void StworzDokument(ZnakRozdzieleniaCSV znakRozdzielenia)
        {
            StringBuilder sb = new StringBuilder();

            // Defaults to a semicolon, so any value outside the two enum members still yields
            // semicolon-separated output.
            char znakType = ';';
            if (znakRozdzielenia == ZnakRozdzieleniaCSV.Srednik)
            {
                znakType = ';';
            }
            else if (znakRozdzielenia == ZnakRozdzieleniaCSV.Przecinek)
            {
                znakType = ',';
            }

            // Every cell, the last one included, is followed by the separator, so each line ends
            // with a trailing separator.
            foreach (string kolumna in _kolumny)
                sb.Append(kolumna).Append(znakType);
            sb.AppendLine();

            foreach (Dictionary<string, object> wiersz in _wiersze)
            {
                foreach (string kolumna in _kolumny)
                    sb.Append(Wartosc(wiersz.ContainsKey(kolumna) ? wiersz[kolumna] : null)).Append(znakType);
                sb.AppendLine();
            }

            _dokument = sb.ToString();
        }

        /// <summary>
        /// Zapisuje zawartoļę pliku do zadanej lokalizacji
        /// </summary>
        /// <param name="nazwaPliku">Gdzie i jak zapisaę zawartoļę pliku</param>
        /// <returns>True jeli wykonano pomylnie</returns>
        public bool Zapisz(string nazwaPliku)
        {
            bool OK = false;
            try
            {
                using (StreamWriter SW = new StreamWriter(nazwaPliku, false, Encoding.Default, 5000))
                    SW.Write(_dokument);
                OK = true;
            }
            catch
            {
                OK = false;
            }
            return OK;
        }

    }
}
