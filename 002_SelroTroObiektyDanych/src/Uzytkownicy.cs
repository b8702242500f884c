using SelroTro.Zwrotnica;
using System;
using System.Collections.Generic;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Obiekt przechowujący dane o użytkownikach.
    /// </summary>
    public class Uzytkownicy
    {
        private Dictionary<int, String> _slownikNazwaUzytkownika = null;
        private Dictionary<int, String> _slownikUzytkownikMail = null;

        /// <summary>
        /// Pobiera aktualną definicję użytkowników z bazy danych.
        /// </summary>
        private Uzytkownicy()
        {
            //Inicjalizacja zmiennych
            _slownikNazwaUzytkownika = new Dictionary<int, String>();
            _slownikUzytkownikMail = new Dictionary<int, string>();
            var uslugaUzytkownikow = new UserService();
            
            //Pobranie definicji użytkownikow z bazy danych
            var wyniki = uslugaUzytkownikow.ZwrocSlownikUzytkownikow();
            foreach (String s in wyniki)
            {
                // Entries are "id|name|flag|email"; index 2 is read unconditionally, so an entry
                // with fewer than three parts throws.
                String[] aTmp = s.Split('|');
                _slownikNazwaUzytkownika[int.Parse(aTmp[0])] = aTmp[1];
                // The e-mail is taken only when the flag is exactly "TAK", case-sensitive; with
                // any other flag the user appears in the name dictionary but not in the e-mail
                // one.
                if (aTmp[2] == "TAK") //Gdy email jest ustawiony
                    _slownikUzytkownikMail[int.Parse(aTmp[0])] = aTmp[3];
            }
        }

        /// <summary>
        /// Wartość prywatna przechowująca
        /// obiekt singletona zwracajacego wartości na
        /// podstawie danych zgromadzonych w klasie.
        /// </summary>
        private static Uzytkownicy _klasaUzytkownicy = null;

        public static Dictionary<int, string> ZwrocUzytkownikow()
        {
            // Both accessors share one lazily built instance, so the first call to either loads
            // both dictionaries; there is no refresh, and changes in the database stay unseen for
            // the life of the process.
            if (_klasaUzytkownicy == null)
                _klasaUzytkownicy = new Uzytkownicy();
            // The returned dictionaries are the cached instances, not copies.
            return _klasaUzytkownicy._slownikNazwaUzytkownika;
        }
        public static Dictionary<int, string> ZwrocUzytkownikowEmail()
        {
            if (_klasaUzytkownicy == null)
                _klasaUzytkownicy = new Uzytkownicy();
            return _klasaUzytkownicy._slownikUzytkownikMail;
        }
    }
}
