/*
 * Maps one postal-code row to an object, reading the columns Pna, Miejscowosc, Gmina, Powiat,
 * Wojewodztwo, Import and RN by name.
 */
using System.Data;

namespace SelroTro.ObiektyDanych
{
    public class CLPna
    {
        /// <summary>
        /// A missing column throws, and a DBNull value becomes an empty string.
        /// </summary>
        public CLPna(DataRow row)
        {
            Pna = row["Pna"].ToString();
            Miejscowosc = row["Miejscowosc"].ToString();
            Gmina = row["Gmina"].ToString();
            Powiat = row["Powiat"].ToString();
            Wojewodztwo = row["Wojewodztwo"].ToString();
            Import = row["Import"].ToString();
            // RN must parse as an integer, or int.Parse throws.
            RN = int.Parse(row["RN"].ToString());
        }

        public CLPna() { }

        public string Pna { get; set; }

        public string Miejscowosc { get; set; }

        public string Gmina { get; set; }

        public string Powiat { get; set; }

        public string Wojewodztwo { get; set; }

        public string Import { get; set; }

        public int RN { get; set; }

    }
}
