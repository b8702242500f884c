/*
 * Caches a number-to-name dictionary of permission profiles built from ZWUprawnienia lines of the
 * form "number|name". The getter loads it on the first call. OdswiezProfileUprawnien reloads it
 * and leaves dictionaries returned earlier unchanged.
 */
using System;
using System.Collections.Generic;
using SelroTro.Zwrotnica;

namespace SelroTro.ObiektyDanych
{
    public class ProfileUprawnien
    {
        private Dictionary<int, string> uslugaZwrotna = null;

        private ProfileUprawnien()
        {
            uslugaZwrotna = new Dictionary<int, string>();

            ZWUprawnienia UK = new ZWUprawnienia();
            string[] upwa = UK.ZwrocSlownikUprawnien();
            foreach (string listatmp in upwa)
            {
                string[] upwat = listatmp.Split('|');
                // No key 0 entry is added, so an empty source gives an empty dictionary. A
                // repeated number keeps the last name.
                uslugaZwrotna[System.Int32.Parse(upwat[0])] = upwat[1];
            }
        }

        private static ProfileUprawnien pojedynczy = null;
        public static Dictionary<int, string> ZwrocProfileUprawnien()
        {
            if (pojedynczy == null)
                pojedynczy = new ProfileUprawnien();
            return pojedynczy.uslugaZwrotna;
        }

        public static Dictionary<int, string> OdswiezProfileUprawnien()
        {
            pojedynczy = new ProfileUprawnien();
            return pojedynczy.uslugaZwrotna;
        }
    }
}
