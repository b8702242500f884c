/*
 * Loads, once per cached instance, a number-to-name dictionary from the ZWKontrahent table. The
 * key comes from the column named by IMetodySzablonowe.PrefixPoleID and the name from the Nazwa
 * column. There is no refresh method.
 */
using System;
using System.Collections.Generic;
using SelroTro.Zwrotnica;

namespace SelroTro.ObiektyDanych
{
    public class Obsluga
    {
        private Dictionary<int, string> uslugaZwrotna = null;

        private Obsluga()
        {

            uslugaZwrotna = new Dictionary<int, string>();
            ZWKontrahent UK = new ZWKontrahent();
            // Key 0 holds a fixed placeholder before the rows are read; a row with id 0 replaces
            // it.
            uslugaZwrotna[0] = "Nieprzypisany !!!";
            foreach (System.Data.DataRow listatmp in UK.ZaladujSlownikObsluga().Rows)
            {
                uslugaZwrotna[System.Int32.Parse(listatmp[IMetodySzablonowe.PrefixPoleID].ToString())] = listatmp["Nazwa"].ToString();
            }
        }

        private static Obsluga pojedynczy = null;
        public static Dictionary<int, string> ZwrocObslugujacych()
        {
            if (pojedynczy == null)
                pojedynczy = new Obsluga();
            return pojedynczy.uslugaZwrotna;

        }
    }
}
