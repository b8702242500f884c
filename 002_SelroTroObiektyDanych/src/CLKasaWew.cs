using SelroTro.Ogolne;
using SelroTro.Zwrotnica;
using System.Collections.Generic;
using System.Data;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Workstation till bound to one PC id and one branch, linked to a main cash register.
    /// </summary>
    public class CLKasaWew
    {
        public CLKasaWew(DataRow dr)
        {
            // Parsing through ToString throws on DBNull or non-numeric columns.
            KasaWew_id = int.Parse(dr["KasaWew_id"].ToString());
            Nazwa = dr["Nazwa"].ToString();
            KasaPCID = dr["KasaPCID"].ToString();
            KasaGlowna_id = int.Parse(dr["KasaGlowna_id"].ToString());
            FiliaId = int.Parse(dr["FiliaId"].ToString());
        }

        /// <summary>
        /// Id wewnetrznej kasy stanowiskowej
        /// </summary>
        public int KasaWew_id { get; set; }

        /// <summary>
        /// Nazwa kasy stanowiskowej
        /// </summary>
        public string Nazwa { get; set; }

        /// <summary>
        /// Unikalny identyfikator dla PC (SystemID)
        /// </summary>
        public string KasaPCID { get; set; }

        /// <summary>
        /// Id kasy glownej powiazanej z kasa stanowiskowa
        /// </summary>
        public int KasaGlowna_id { get; set; }

        /// <summary>
        /// Id filii, w ktorej dziala kasa stanowiskowa
        /// </summary>
        public int FiliaId { get; set; }

        /// <summary>
        /// Metoda zwraca obiekt kasy wewnetrznej w filii dla podanego numeru kasy PC
        /// </summary>
        /// <param name="kasapcId">Unikalny identyfikator dla PC (SystemID)</param>
        /// <returns>Obiekt kasy wewnetrznej</returns>
        public static CLKasaWew ZwrocKaseDlaPC(string kasapcId)
        {
            ZWKasa zWKasa = new ZWKasa();
            DataTable dt = zWKasa.ZwrocKaseDlaPC(kasapcId);

            // Only a null table means no till; an empty table would throw on Rows[0], and with
            // several rows only the first is used.
            if (dt == null)
                return null;

            return new CLKasaWew(dt.Rows[0]);
        }

        /// <summary>
        /// Metoda zwraca dostepne kasy wewnetrznw
        /// </summary>
        /// <returns>Lista kas</returns>
        public static List<CLKasaWew> ZwrocDostepneKasy()
        {
            ZWKasa zwKasa = new ZWKasa();

            List<CLKasaWew> listaKasWew = new List<CLKasaWew>();
            // Covers only the tills of the currently selected branch.
            foreach (DataRow dr in zwKasa.ZwrocDostepneKasyWewFilii(CLOgolne.AktualnieWybranaFilia).Rows)
                listaKasWew.Add(new CLKasaWew(dr));

            return listaKasWew;
        }
    }
}
