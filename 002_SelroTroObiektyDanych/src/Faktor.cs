/*
 * Loads the factor list from ZWKontrahent into a number-to-name dictionary and caches it in one
 * static instance. Both getters build the instance on first use. OdswiezFaktorow replaces it, so
 * dictionaries returned earlier keep the old data.
 */
using System;
using System.Collections.Generic;
using SelroTro.Zwrotnica;

namespace SelroTro.ObiektyDanych
{
    public class Faktor
    {
        private Dictionary<int, string> uslugaZwrotna = null;

        private Faktor()
        {
            uslugaZwrotna = new Dictionary<int, string>();

            ZWKontrahent UK = new ZWKontrahent();
            // Key 0 maps to an empty string and is set before the loaded lines, so a line with key
            // 0 overwrites it.
            uslugaZwrotna[0] = string.Empty;
            foreach (string faktor in UK.ZaladujSlownikFaktor())
            {
                // Each line is read as "number|name". A line without a pipe or with a non-numeric
                // number throws during construction.
                string[] fak = faktor.Split('|');
                uslugaZwrotna[System.Int32.Parse(fak[0])] = fak[1];
            }
        }

        private static Faktor pojedynczy = null;
        public static Dictionary<int, string> ZwrocFaktorow()
        {
            if (pojedynczy == null)
                pojedynczy = new Faktor();
            return pojedynczy.uslugaZwrotna;
        }

        public static string ZwrocFaktora(int nr_faktora)
        {
            if (pojedynczy == null)
                pojedynczy = new Faktor();

            // The indexer throws KeyNotFoundException for a number not in the dictionary,
            // including when the instance was just built.
            return pojedynczy.uslugaZwrotna[nr_faktora];
        }

        public static Dictionary<int, string> OdswiezFaktorow()
        {
            pojedynczy = new Faktor();
            return pojedynczy.uslugaZwrotna;
        }
    }
}
