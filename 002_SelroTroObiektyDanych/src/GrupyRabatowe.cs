/*
 * Reads discount group lines from ZWSlowniki with argument 1 into two dictionaries: number to
 * name, and number to a CLGrupaRabatowa. Both belong to one cached instance, which either getter
 * creates on first use and OdswiezGrupyRabatowe replaces.
 */
using System;
using System.Collections.Generic;
using SelroTro.Zwrotnica;
using SelroTro.Ogolne;

namespace SelroTro.ObiektyDanych
{
    public class GrupyRabatowe
    {
        private Dictionary<int, string> uslugaZwrotna = null;
        /// <summary>
        /// Holds only the object from the last line read; the per-number objects are kept in
        /// PelnaLista.
        /// </summary>
        private CLGrupaRabatowa GR = null;
        private Dictionary<int, CLGrupaRabatowa> PelnaLista = null;
        private GrupyRabatowe()
        {
            uslugaZwrotna = new Dictionary<int, string>();
            PelnaLista = new Dictionary<int, CLGrupaRabatowa>();
            ZWSlowniki US = new ZWSlowniki();
            foreach (string grupaRabatowa in US.ZwrocGrupyRabatowe(1))
            {
                // Fields are pipe-separated: 0 is the number, 1 the name, 3 a single character and
                // 4 a decimal; field 2 is not read. Char.Parse throws unless field 3 is exactly
                // one character.
                string[] gr = grupaRabatowa.Split('|');
                int grupa_rab = System.Int32.Parse(gr[0]);
                uslugaZwrotna[grupa_rab] = gr[1];
                GR = new CLGrupaRabatowa(grupa_rab, gr[1], System.Char.Parse(gr[3]), gr[4].ToDecimal());
                PelnaLista[grupa_rab] = GR;
            }
        }

        private static GrupyRabatowe pojedynczy = null;
        public static Dictionary<int, string> ZwrocGrupyRabatowe()
        {
            if (pojedynczy == null)
                pojedynczy = new GrupyRabatowe();
            return pojedynczy.uslugaZwrotna;
        }

        public static Dictionary<int, string> OdswiezGrupyRabatowe()
        {
            pojedynczy = new GrupyRabatowe();
            return pojedynczy.uslugaZwrotna;
        }

        public static Dictionary<int, CLGrupaRabatowa> ZwrocGrupyRabatowePrawo()
        {
            if (pojedynczy == null)
                pojedynczy = new GrupyRabatowe();
            return pojedynczy.PelnaLista;
        }
    }
}
