/*
 * Loads discount profiles once from ZWSlowniki as "number|name" lines into a cached dictionary.
 * There is no refresh method.
 */
using System;
using System.Collections.Generic;
using SelroTro.Zwrotnica;

namespace SelroTro.ObiektyDanych
{
    public class ProfileRabatowe
    {
        private Dictionary<int, string> uslugaZwrotna = null;

        private ProfileRabatowe()
        {

            uslugaZwrotna = new Dictionary<int, string>();

            ZWSlowniki US = new ZWSlowniki();
            string[] rabaty = US.ZwrocProfileRabatowe(false);
            // Key 0 gets placeholder text first and keeps it unless a loaded line also uses 0.
            uslugaZwrotna[0] = "Nieprzypisany !!!";
            foreach (string listatmp in rabaty)
            {
                string[] prof_rab = listatmp.Split('|');
                uslugaZwrotna[System.Int32.Parse(prof_rab[0])] = prof_rab[1];
            }
        }

        private static ProfileRabatowe pojedynczy = null;
        public static Dictionary<int, string> ZwrocProfileRabatowe()
        {
            if (pojedynczy == null)
                pojedynczy = new ProfileRabatowe();
            return pojedynczy.uslugaZwrotna;
        }
    }
}
