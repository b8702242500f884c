/*
 * Caches the prefix-to-decimal dictionary returned by ZWSlowniki, fetched on first use and fetched
 * again by OdswiezPrzelicznikPrefiks.
 */
using System.Collections.Generic;
using SelroTro.Zwrotnica;
using SelroTro.Ogolne;

namespace SelroTro.ObiektyDanych
{
    public class PrzelicznikiPrefiks
    {
        private Dictionary<string, decimal> uslugaZwrotna = null;

        private PrzelicznikiPrefiks()
        {
            ZWSlowniki US = new ZWSlowniki();
            // The returned dictionary is stored and handed out by reference, so a change any
            // caller makes to it is seen by later callers until the next refresh.
            uslugaZwrotna = US.ZwrocPrzelicznikPrefiks();
        }

        private static PrzelicznikiPrefiks pojedynczy = null;
        public static Dictionary<string, decimal> ZwrocPrzelicznikPrefiks()
        {
            if (pojedynczy == null)
                pojedynczy = new PrzelicznikiPrefiks();
            return pojedynczy.uslugaZwrotna;
        }

        public static Dictionary<string, decimal> OdswiezPrzelicznikPrefiks()
        {
            pojedynczy = new PrzelicznikiPrefiks();
            return pojedynczy.uslugaZwrotna;
        }
    }
}
