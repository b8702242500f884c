/*
 * Represents one line of a return of goods to a supplier, linking an article, quantity, net price
 * and VAT rate to its delivery document, invoice, warehouse and contractor. A line is built either
 * from explicit values or from a database row. Net, VAT and gross values are worked out on each
 * read from quantity and price. EditReturnItem and RemoveReturnItem pass the line's ids to
 * ZWDostawa together with the current user's id. ZwrocStringDoListy flattens the line into a
 * percent-separated string.
 */
using System;
using System.Data;
using SelroTro.Ogolne;
using SelroTro.Zwrotnica;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Obiekt pozycji zwrotu
    /// </summary>
    public class CLPozycjaZwrotu
    {
        /// <summary>
        /// Builds a line from values already in memory; Poz_id and Regeneracja_id keep their
        /// default 0 and NumerZD starts empty, so those are set only by the DataRow constructor or
        /// by later assignment.
        /// </summary>
        public CLPozycjaZwrotu(CLArtykul art, decimal il, decimal il_na_stanie, decimal cena, int pozzr_id, int dokid, string dokNr, string fakDost, DateTime dokData, int nrmag, int nrStawkiVat, CLKontrahent kontr, int doksp_id, int pozRegZr_id)
        {
            Artykul = art;
            Ilosc = il;
            Ilosc_na_stanie = il_na_stanie;
            CenaNetto = cena;
            DokDost_id = dokid;
            DokDost_numer = dokNr;
            Faktura = fakDost;
            DokDost_data = dokData;
            PozZr_id = pozzr_id;
            Nr_Magazynu = nrmag;
            Stawka_vat_nr = nrStawkiVat;
            NumerZD = string.Empty;
            Kontrahent = kontr;
            DokSp_id = doksp_id;
            PozRegZr_id = pozRegZr_id;
        }


        /// <summary>
        /// Reads a line from a query row; with nowa true the poz_zr_id column is skipped and Poz_id
        /// stays 0. Note that poz_zr_id fills Poz_id while poz_id fills PozZr_id.
        /// </summary>
        public CLPozycjaZwrotu(DataRow dr, bool nowa)
        {
            if (!nowa)
            {
                Poz_id = Int32.Parse(dr["poz_zr_id"].ToString());
            }

            // Required columns go through Parse on ToString, so a DBNull (empty text) throws
            // FormatException; only the group and production-price columns fall back to 0 when
            // null.
            Artykul = new CLArtykul(Int32.Parse(dr["art_id"].ToString()), dr["art_symbol"].ToString(), dr["art_nazwa"].ToString(), dr["prefiks"].ToString(), Int32.Parse(dr["mag_def_id"].ToString()), Int32.Parse(dr["wys_id"].ToString()), Char.Parse(dr["art_rec_czesc"].ToString()), dr.IsNull("grupa_asortymentowa_id") ? 0 : dr["grupa_asortymentowa_id"].ToInt(), Int32.Parse(dr["nr_stawki_vat"].ToString()), dr["cena_ostatni_zakup_netto"].ToDecimal(), dr.IsNull("cena_prod_netto") ? 0 : dr["cena_prod_netto"].ToDecimal(), 0);
            Ilosc = Decimal.Parse(dr["ilosc"].ToString());
            Ilosc_na_stanie = Decimal.Parse(dr["ilosc_na_stanie"].ToString());
            CenaNetto = Decimal.Parse(dr["cena_netto"].ToString());
            if (!dr.IsNull("dok_dost_id"))
            {
                DokDost_id = Int32.Parse(dr["dok_dost_id"].ToString());
            }
            DokDost_numer = dr["dok_zew_nr"].ToString();
            // DateTime.Parse uses the current culture, so the stored text must match its date
            // format.
            DokDost_data = DateTime.Parse(dr["dok_dost_data"].ToString());
            if (!dr.IsNull("poz_id"))
            {
                PozZr_id = Int32.Parse(dr["poz_id"].ToString());
            }
            Stawka_vat_nr = Int32.Parse(dr["stawka_vat_nr"].ToString());
            Nr_Magazynu = Int32.Parse(dr["mag_id"].ToString());
            Faktura = dr["faktura"].ToString();
            NumerZD = dr["num_zd"].ToString();
            DokSp_id = dr["dok_sp_id"].ToInt();
            if(!dr.IsNull("kontr_id"))
            {
                // Each row with a contractor makes its own ZaladujKontrahenta call; without one
                // Kontrahent stays null.
                Kontrahent = CLKontrahent.ZaladujKontrahenta(Int32.Parse(dr["kontr_id"].ToString()));
            }
            if (!dr.IsNull("reg_zwrot_id"))
            {
                Regeneracja_id = Int32.Parse(dr["reg_zwrot_id"].ToString());
            }
        }

        /// <summary>
        /// Metoda edytuje pozycje zwrotu w ka¿dym miejscu, w którym zosta³a
        /// do³¹czona
        /// </summary>
        /// <param name="numer">Nowy numer dokumentu zwrotu</param>
        /// <returns>True - gdy powiedzie siê edycja 
        /// False - gdy nie powiedzie siê edycja</returns>
        internal bool EditReturnItem(string numer)
        {
            ZWDostawa zwroty = new ZWDostawa();

            Boolean zwrot = zwroty.EdytujPozycjeZwrotu(Poz_id, Ilosc, Nr_Magazynu, numer,
                                     User.CurrentUser.Uzyt_id);
            return zwrot;
        }

        /// <summary>
        /// Metoda usuwa pozycjê zwrotu w ka¿dym miejscu, w którym zosta³a
        /// do³¹czona
        /// </summary>
        /// <param name="nrmag">Nowy numer magazynu na wypadek, gdy usuwamy 
        /// ca³y dokument zwrotu</param>
        /// <returns>True - gdy powiedzie siê usuniêcie 
        /// False - gdy nie powiedzie siê usuniêcie</returns>
        internal bool RemoveReturnItem(int nrmag)
        {
            ZWDostawa zwroty = new ZWDostawa();

            // Both the line's own warehouse and nrmag are passed, along with the article id and
            // both position ids.
            Boolean zwrot = zwroty.UsunPozycjeZwrotu(Poz_id, Artykul.Art_id, PozZr_id, Ilosc,
                                     Nr_Magazynu, nrmag, User.CurrentUser.Uzyt_id);
            return zwrot;
        }

        /// <summary>
        /// Metoda zwraca string do listy dostaw PZ i doklejenia na pozycji w dokumencie sprzeda¿y
        /// </summary>
        /// <returns>Spreparowany string ze spisem informacji o artykule</returns>
        public string ZwrocStringDoListy()
        {
            // Ten fields in fixed order, separated by '%': Poz_id, article id, article warehouse,
            // net price, VAT value, article VAT rate number, quantity, delivery id, delivery date,
            // PozZr_id. Only the two money values have commas turned into dots (12,50 becomes
            // 12.50); quantity and date keep the current culture's format.
            return Poz_id.ToString() + "%" + Artykul.Art_id + "%" + Artykul.NrMagazynu + "%" +
                         CenaNetto.ToString().Replace(',', '.') + "%" + WartoscVat.ToString().Replace(',', '.') +
                         "%" + Artykul.NrStawkiVat +
                         "%" + Ilosc + "%" + DokDost_id + "%" + DokDost_data + "%" + PozZr_id;
        }


        public int Poz_id { get; set; }
        public int Lp { get; set; }
        public CLArtykul Artykul { get; set; }
        public decimal Ilosc { get; set; }
        public decimal Ilosc_na_stanie { get; set; }
        public decimal CenaNetto { get; set; }
        /// <summary>
        /// The getter always recomputes Ilosc × CenaNetto, so a value assigned through the setter
        /// is never read back; 2 × 50 gives 100.
        /// </summary>
        public decimal WartoscNetto { get { return Ilosc * CenaNetto; } set { wartoscNetto = value; } }
        private decimal wartoscNetto;
        /// <summary>
        /// A stored 0 means the line has no rate of its own, and the article's rate number is used
        /// instead.
        /// </summary>
        public int Stawka_vat_nr { get { return _stawkaVatNr == 0 ? Artykul.NrStawkiVat : _stawkaVatNr; } set { _stawkaVatNr = value; } }
        private int _stawkaVatNr;

        public decimal WartoscVat
        {
            get
            {
                // Looks up the percentage for Stawka_vat_nr in the table from
                // StawkiVat.ZwrocWartoscVat and applies it to the net value: net 100 with a
                // looked-up 23 gives 100 × 23 / 100 = 23.
                return WartoscNetto * StawkiVat.ZwrocWartoscVat()[Stawka_vat_nr] / 100;
            }
            set { wartoscVat = value; }
        }
        private decimal wartoscVat;

        /// <summary>
        /// Net plus VAT, both recomputed on every read: 100 + 23 gives 123.
        /// </summary>
        public decimal WartoscBrutto { get { return WartoscNetto + WartoscVat; } set { wartoscBrutto = value; } }
        private decimal wartoscBrutto;

        public int PozZr_id { get; set; }
        public int DokDost_id { get; set; }
        public String DokDost_numer { get; set; }
        public DateTime DokDost_data { get; set; }
        public String Faktura { get; set; }
        public int Nr_Magazynu { get; set; }
        public String NumerZD { get; set; }
        public int DokSp_id { get; set; }
        public int PozRegZr_id { get; set; }
        public CLKontrahent Kontrahent { get; set; }
        public bool BlokadaEdycji { get; set; }
        public string NrListuPrzewozowego { get; set; }
        public string NrOpakowania { get; set; }
        public string NrKontrolny { get; set; }

        public int Regeneracja_id { get; set; }
    }

}
