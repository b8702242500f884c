/*
 * Models one line of a cash document, either read from a database row or built from its document
 * ids, description and amount. Saving, editing and deleting go through ZWKasa together with the
 * current user's id.
 */
using SelroTro.Zwrotnica;
using System.Data;

namespace SelroTro.ObiektyDanych
{
    public class CLPozycjaDokumentuKasowego
    {
        /// <summary>
        /// Each column must be non-null, because an empty string makes Parse throw FormatException.
        /// </summary>
        public CLPozycjaDokumentuKasowego(DataRow dr)
        {
            Poz_id = int.Parse(dr["POZid"].ToString());
            Poz_nr = int.Parse(dr["pkp_nr"].ToString());
            Dok_id = int.Parse(dr["pkp_dkp_id"].ToString());
            Doksp_id = int.Parse(dr["DOKSP_ID"].ToString());
            Opis = dr["pkp_opis"].ToString();
            Status = dr["pkp_status"].ToString();
            Wartosc = decimal.Parse(dr["pkp_wartosc"].ToString());
        }

        /// <summary>
        /// Poz_id, Poz_nr and Status keep their defaults of 0, 0 and null until a row-based object
        /// is used.
        /// </summary>
        public CLPozycjaDokumentuKasowego(int did, int dspid, string opis, decimal wart)
        {
            Dok_id = did;
            Doksp_id = dspid;
            Opis = opis;
            Wartosc = wart;
        }

        public int Poz_id { get; set; }

        public int Poz_nr { get; set; }

        public int Dok_id { get; set; }

        public int Doksp_id { get; set; }

        public string Opis { get; set; }

        public decimal Wartosc { get; set; }

        public string Status { get; set; }

        public bool Zapisz()
        {
            ZWKasa zw = new ZWKasa();
            // The new line id and number come back as out values but are discarded, so Poz_id and
            // Poz_nr on this object are not updated by saving.
            return zw.ZapiszPozycjeDokumenuKasowego(Dok_id, Doksp_id, Opis, Wartosc, User.CurrentUser.Uzyt_id, out int pozId, out int pozNr);
        }

        public bool Edytuj()
        {
            ZWKasa zw = new ZWKasa();
            // Identifies the line by Poz_id, which only the row constructor sets.
            return zw.EdytujPozycjeDokumentuKasowego(Dok_id, Poz_id, Opis, Wartosc, User.CurrentUser.Uzyt_id);
        }

        public bool Usun(bool usun)
        {
            ZWKasa zw = new ZWKasa();
            // The usun flag is passed through to ZWKasa unchanged.
            return zw.UsunPozycjeDokumentuKasowego(Poz_id, Dok_id, User.CurrentUser.Uzyt_id, usun);
        }
    }
}
