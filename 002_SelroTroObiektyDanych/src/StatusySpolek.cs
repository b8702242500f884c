/*
 * Reads company statuses from ZWKontrahent as '|'-separated text rows and caches them in a shared
 * instance created on first use, offering them either as full CLSpolka records or as plain names,
 * both keyed by the first field.
 */
using System;
using System.Collections.Generic;
using SelroTro.Zwrotnica;

namespace SelroTro.ObiektyDanych
{
    public class StatusySpolek
    {
        private Dictionary<int, string> _sposoby; //key - sposob platnosci
        private Dictionary<int, CLSpolka> _slownikDetali;

        /// <summary>
        /// Being public, a direct call builds a separate copy that does not replace the cached one
        /// used by the static accessors.
        /// </summary>
        public StatusySpolek()
        {
            this._sposoby = new Dictionary<int, string>();
            this._slownikDetali = new Dictionary<int, CLSpolka>();

            ZWKontrahent zw = new ZWKontrahent();
            string[] wiersze = zw.ZwrocStatusySpolek(false);
            foreach (string wiersz in wiersze)
            {
                // Each row needs at least three fields: number, name, and a flag where only
                // exactly "T" sets PeselWymagany; fewer fields throw IndexOutOfRangeException and
                // non-numeric first fields make Convert.ToInt32 throw.
                string[] pola = wiersz.Split('|');
                int nrSposobuPlatnosci = Convert.ToInt32(pola[0]);
                string nazwa = pola[1];
                bool PeselWymagany = (pola[2] == "T");
                CLSpolka sp = new CLSpolka()
                {
                    Nazwa = nazwa,
                    PeselWymagany = PeselWymagany,
                    SpolkaId = nrSposobuPlatnosci
                };
                // Add throws on a repeated number, so one duplicate row fails the whole load.
                this._slownikDetali.Add(nrSposobuPlatnosci, sp);
                this._sposoby.Add(nrSposobuPlatnosci, nazwa);
            }
        }


        private static StatusySpolek _this = null;

        /// <summary>
        /// Zwraca slownik statusow spolek
        /// </summary>
        /// <returns></returns>
        public static Dictionary<int, CLSpolka> ZwrocSlownikStatusow()
        {
            if (_this == null)
                _this = new StatusySpolek();
            return _this._slownikDetali;
        }


        public static Dictionary<int, string> ZwrocSlownikStatusowSpolekNazwa()
        {
            if (_this == null)
                _this = new StatusySpolek();
            return _this._sposoby;
        }
    }
}
