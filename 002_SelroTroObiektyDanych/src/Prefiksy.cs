/*
 * Caches active prefixes from the ZWArtykul prefix table as CLPrefiks objects keyed by prefix
 * text. The getter builds the cache on first use, and OdswiezPrefiksy rebuilds it.
 */
using System.Collections.Generic;
using SelroTro.Zwrotnica;
using SelroTro.Ogolne;

namespace SelroTro.ObiektyDanych
{
    public class Prefiksy
    {
        private Dictionary<string, CLPrefiks> uslugaZwrotna = null;
        private Prefiksy()
        {
            ZWArtykul UK = new ZWArtykul();

            uslugaZwrotna = new Dictionary<string, CLPrefiks>();
            foreach (System.Data.DataRow dataRow in UK.ZwrocTabelePrefiks().Rows)
            {
                CLPrefiks CLPre = new CLPrefiks(dataRow);
                // Inactive rows are skipped, and two active rows with the same prefix keep the
                // later one. Keys use the default comparer, so lookups are case-sensitive.
                if (!CLPre.Aktywny) continue;
                uslugaZwrotna[CLPre.Prefiks] = CLPre;
            }
        }

        private static Prefiksy pojedynczy = null;
        public static Dictionary<string, CLPrefiks> ZwrocPrefiksy()
        {
            if (pojedynczy == null)
                pojedynczy = new Prefiksy();
            return pojedynczy.uslugaZwrotna;
        }

        public static Dictionary<string, CLPrefiks> OdswiezPrefiksy()
        {
            pojedynczy = new Prefiksy();
            return pojedynczy.uslugaZwrotna;
        }
    }
}
