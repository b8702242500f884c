/*
 * Lazily loads active currencies from the ZWSlowniki currency table into one shared instance and
 * serves them through static accessors. The first call to any getter builds that instance.
 * OdswiezWaluty replaces it, so dictionaries handed out earlier keep the old data while later
 * calls see the fresh load.
 */
using SelroTro.Zwrotnica;
using System;
using System.Collections.Generic;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Obiekt przechowujący definicje walut z bazy danych
    /// </summary>
    public class Waluty
    {
        private Dictionary<int, String> _slownikWalutNazwa = null;
        private Dictionary<int, CLWaluta> _slownikWalutObiekt = null;
        private CLWaluta _walutaDomyslna = null;

        /// <summary>
        /// Pobiera listę walut z bazy danych
        /// </summary>
        private Waluty()
        {
            var slowniki = new ZWSlowniki();
            _slownikWalutNazwa = new Dictionary<int, string>();
            _slownikWalutObiekt = new Dictionary<int, CLWaluta>();
            
            var tabWaluta = slowniki.ZwrocTabeleWaluty();
            foreach (System.Data.DataRow r in tabWaluta.Rows)
            {
                var nowy = new CLWaluta(r);
                // Inactive currencies are dropped here, so they never appear in either dictionary
                // and can never become the default.
                if (!nowy.Aktywna)
                {
                    continue;
                }
                // If several active rows are marked default, the last one read wins; if none is,
                // _walutaDomyslna stays null.
                if (nowy.Domyslna)
                {
                    _walutaDomyslna = nowy;
                }
                // The indexer is used rather than Add, so a duplicate NrWaluty overwrites the
                // earlier entry instead of throwing.
                _slownikWalutNazwa[nowy.NrWaluty] = nowy.Symbol;
                _slownikWalutObiekt[nowy.NrWaluty] = nowy;
            }
        }

        /// <summary>
        /// Wartość prywatna przechowująca
        /// obiekt singletona zwracajacego wartości na
        /// podstawie danych zgromadzonych w klasie.
        /// </summary>
        private static Waluty _klasaWalut = null;

        public static Dictionary<int, string> ZwrocNazwyWalut()
        {
            if (_klasaWalut == null)
                _klasaWalut = new Waluty();
            return _klasaWalut._slownikWalutNazwa;
        }
        public static Dictionary<int, CLWaluta> ZwrocWaluty()
        {
            if (_klasaWalut == null)
                _klasaWalut = new Waluty();
            return _klasaWalut._slownikWalutObiekt;
        }
        /// <summary>
        /// Always queries the database again, even when a cached instance exists, and replaces the
        /// shared instance for every later getter.
        /// </summary>
        public static Dictionary<int, CLWaluta> OdswiezWaluty()
        {
            _klasaWalut = new Waluty();
            return _klasaWalut._slownikWalutObiekt;
        }
        public static CLWaluta ZwrocWaluteDomyslna()
        {
            if (_klasaWalut == null)
                _klasaWalut = new Waluty();
            // Can return null when no active currency is flagged as default.
            return _klasaWalut._walutaDomyslna;
        }

    }
}
