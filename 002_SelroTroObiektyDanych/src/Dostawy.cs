/*
 * Loads the delivery table once and caches it, together with two dictionaries keyed by ID_DOST:
 * one holds display labels and one holds day counts. Every public static method creates the single
 * instance on first use, so whichever is called first triggers the load. CzyKurier works on the
 * same cached table.
 */
using System.Collections.Generic;
using System.Data;

namespace SelroTro.ObiektyDanych
{
    public class Dostawy
    {
        /// <summary>
        /// Created lazily by the first static accessor and then kept for the life of the process,
        /// so the delivery data is never reloaded.
        /// </summary>
        private static Dostawy instancja = null;
        private Dictionary<int, string> kolekcja = null;
        private Dictionary<int, int> kolekcjaDni = null;
        private DataTable dostawyTabela = null;

        private Dostawy()
        {
            kolekcja = new Dictionary<int,string>();
            kolekcjaDni = new Dictionary<int, int>();

            SelroTro.Zwrotnica.ZWTrasyDostawy dostawy = new Zwrotnica.ZWTrasyDostawy();
            dostawyTabela = dostawy.ZwrocSlownikDostaw();
            foreach (DataRow wiersz in dostawyTabela.Rows)
            {
                // For example, NAZWA "X" with ILOSC 2 gives "X ( 2d ) ". A repeated ID_DOST
                // overwrites the earlier entry instead of throwing.
                kolekcja[int.Parse(wiersz["ID_DOST"].ToString())] = wiersz["NAZWA"].ToString() + " ( " +
                    wiersz["ILOSC"].ToString() + "d ) ";
                kolekcjaDni[int.Parse(wiersz["ID_DOST"].ToString())] = int.Parse(wiersz["ILOSC"].ToString());
            }
        }


        /// <summary>
        /// Sprawdza czy podany ID dostawcy jest kurierem
        /// </summary>
        /// <param name="dost_id">Id do sprawdzenia czy jest to kurier czy inny dostawca</param>
        public static bool CzyKurier(int dost_id)
        {
            DataTable tabela = ZwrocTabeleDostaw();
            // This filter is set on the cached table's shared DefaultView, so anyone holding the
            // table sees the filtered view until it is cleared below.
            tabela.DefaultView.RowFilter = "ID_DOST=" + dost_id.ToString();
            bool zwrot = false;
            if (tabela.DefaultView.Count > 0)
                if (tabela.DefaultView[0]["KOD"].ToString() == Ogolne.PodstawoweObiekty.KodDostawyKURIER)
                    zwrot = true;
            // Clearing the filter restores the full view for other users of the cached table.
            tabela.DefaultView.RowFilter = string.Empty;

            return zwrot;
        }
        public static Dictionary<int, string> ZwrocSlownikDoCombo()
        {
            if (instancja == null)
                instancja = new Dostawy();

            // The cached dictionary itself is returned, so any change a caller makes is seen by
            // all later callers.
            return instancja.kolekcja;
        }
        public static Dictionary<int, int> ZwrocSlowniDniDostaw()
        {
            if (instancja == null)
                instancja = new Dostawy();

            return instancja.kolekcjaDni;
        }
        public static DataTable ZwrocTabeleDostaw()
        {
            if (instancja == null)
                instancja = new Dostawy();

            return instancja.dostawyTabela;
        }
    }
}
