using SelroTro.Zwrotnica;
using System;
using System.Collections.Generic;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Obiekt przechowujący dane o uprawnieniach z baz danych.
    /// Klasa nie przechowuje danych w sposób wymagający singletona
    /// </summary>
    public class Uprawnienia
    {
        private Uprawnienia()
        {
        }

        /// <summary>
        /// Funkcja zwracająca słownik z uprawnieniami
        /// </summary>
        /// <returns>Dictionary<int32, string> slownik uprawnien</returns>
        public static System.Collections.Generic.Dictionary<int, String> ZwrocSlownikNumerNazwa()
        {
            Dictionary<int, String> slownik = new Dictionary<int, string>();
            var uprawnienia = new ZWUprawnienia();
            // Each entry is expected as "number|name"; nothing is cached, so every call goes back
            // to the source.
            string[] uprawnieniaStr = uprawnienia.ZwrocSlownikNumerNazwaUprawnienia();
            foreach (String s in uprawnieniaStr)
            {
                String[] aTmp = s.Split('|');
                // Add throws on a duplicate number, an entry without '|' throws
                // IndexOutOfRangeException, and a non-numeric first part throws FormatException.
                slownik.Add(int.Parse(aTmp[0]), aTmp[1]);
            }
            return slownik;
        }
    }
}
