/*
 * Maps a name to a table number and a second name, using lines from ZWHistoria. The lines are
 * loaded into a cached instance on the first call of either lookup. There is no refresh method, so
 * the data stays as first loaded.
 */
using System;
using System.Collections.Generic;
using SelroTro.Zwrotnica;
using SelroTro.Ogolne;

namespace SelroTro.ObiektyDanych
{
    public class HistoriaTabele
    {
        private Dictionary<string, string> uslugaZwrotna = null;

        private HistoriaTabele()
        {
            uslugaZwrotna = new Dictionary<string, string>();
            ZWHistoria ZH = new ZWHistoria();
            string[] test = ZH.ZaladujSlownikHistoriaTabele();
            foreach (string listatmp in test)
            {
                string[] wart = listatmp.Split('|');
                // The key is field 1, while fields 0 and 2 are joined as "number|name" and split
                // again by the lookups. A repeated field 1 keeps the last line.
                uslugaZwrotna[wart[1]] = wart[0] + "|" + wart[2];
            }
        }

        private static HistoriaTabele pojedynczy = null;
        public static int ZwrocNrTabeli(string nazwa)
        {
            if (pojedynczy == null)
                pojedynczy = new HistoriaTabele();
            if (pojedynczy.uslugaZwrotna.ContainsKey(nazwa))
            {
                string[] listatmp = pojedynczy.uslugaZwrotna[nazwa].Split('|');
                // An unknown name gives -1. A known name whose stored number is not numeric throws
                // FormatException.
                return System.Int32.Parse(listatmp[0]);
            }
            else
                return -1;

        }
        public static string ZwrocNazweHTabeli(string nazwa)
        {
            if (pojedynczy == null)
                pojedynczy = new HistoriaTabele();
            if (pojedynczy.uslugaZwrotna.ContainsKey(nazwa))
            {
                string[] listatmp = pojedynczy.uslugaZwrotna[nazwa].Split('|');
                // Returns field 2 of the source line; unknown names give an empty string.
                return listatmp[1];
            }
            else
                return string.Empty;
        }
    }
}
