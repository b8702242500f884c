using SelroTro.Zwrotnica;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Klasa pobierająca i przechowująca dane o trasach dostaw kontrahenta
    /// </summary>
    public class Trasy
    {
        private Dictionary<int, String> _slownikTras = null;
        private DataTable _tabeleTras = null;

        /// <summary>
        /// Pobiera przechowyana w bazie danych definicję wszystkich tras
        /// </summary>
        private Trasy()
        {
            //Inicjalizacja zmiennych
            _slownikTras = new Dictionary<int, string>();
            // The whole route table is read once per cache build; both the dictionary and the
            // table returned later come from this single read.
            var trasy = new ZWTrasyDostawy();
            _tabeleTras = trasy.ZwrocSlownikTras();
            foreach (DataRow r in _tabeleTras.Rows)
            {
                var nazwa = r[ZWTrasyDostawy.TRASY_KOLUMNA_NAZWA].ToString();
                // A route with an empty postcode keeps its bare name; otherwise it becomes "Name -
                // 00-000; " with the trailing "; " kept as part of the label.
                if (r[ZWTrasyDostawy.TRASY_KOLUMNA_KOD_POCZTOWY].ToString() != "")
                    nazwa += " - " + r[ZWTrasyDostawy.TRASY_KOLUMNA_KOD_POCZTOWY].ToString() + "; ";
                // Assignment rather than Add, so a repeated ID silently keeps the last row's
                // label; a non-numeric ID throws FormatException and aborts the whole build.
                _slownikTras[int.Parse(r[ZWTrasyDostawy.TRASY_KOLUMNA_ID].ToString())] = nazwa;
            }
        }

        /// <summary>
        /// Wartość prywatna przechowująca
        /// obiekt singletona zwracajacego wartości na
        /// podstawie danych zgromadzonych w klasie.
        /// </summary>
        private static Trasy _klasaTras = null;
        /// <summary>
        /// Funkcja zwracajaca słownik tras rozumiany jako ID|NAZWA
        /// </summary>
        public static System.Collections.Generic.Dictionary<int, String> ZwrocSlownikDoCombo()
        {
            // Lazy build on first use with no locking, so two threads arriving together can each
            // construct and query the database; the last assignment wins.
            if (_klasaTras == null)
            {
                _klasaTras = new Trasy();
            }
            // The cached dictionary itself is returned, so a caller that modifies it changes what
            // every later caller sees.
            return _klasaTras._slownikTras;
        }
        public static System.Data.DataTable ZwrocTabeleTras()
        {
            if (_klasaTras == null)
            {
                _klasaTras = new Trasy();
            }
            return _klasaTras._tabeleTras;
        }
    }
}
