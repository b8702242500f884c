/*
 * Turns one joined database row for a document line into a CLPozycja object, and can turn it back
 * into a column-to-string map for saving. The row constructor must see every column it reads
 * without a Contains check. Where a value can be missing it applies a default, and the
 * pre-correction quantity and price fall back to the current ones. Correction work goes to
 * ZWPozycje, which gets this line's PozId and DokspId and, where needed, the current user's id, so
 * a line must be loaded before those calls mean anything. Gross price and price text are computed
 * on each read from Cena, NrStawkVat and global settings in CLOgolne.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SelroTro.Ogolne;
using SelroTro.Zwrotnica;

namespace SelroTro.ObiektyDanych
{
    public class CLPozycja
    {
        /// <summary>
        /// Values go through ToString and then Parse, so parsing uses the current culture. Columns
        /// read without an IsNull check must hold a value, because DBNull gives an empty string and
        /// Parse throws FormatException on it. Any column that is absent from the table makes the
        /// indexer throw ArgumentException; only the two read under Columns.Contains may be absent.
        /// </summary>
        public CLPozycja(DataRow dr)
        {
            Cena = decimal.Parse(dr["POZ_CENA"].ToString());
            Ilosc = decimal.Parse(dr["POZ_ILOSC"].ToString());
            ZmienionaNazwa = dr["POZ_ZMIENIONA_NAZWA"].ToString();
            SztywnaCena = dr["POZ_SZTYWNA_CENA"].ToString();
            ArtId = int.Parse(dr["STend_ART_ID"].ToString());
            Docelowo = dr["POZ_DOCELOWO"].ToString();
            PozId = int.Parse(dr["POZid"].ToString());
            DokmagId = dr.IsNull("DOKMAG_ID") ? 0 : int.Parse(dr["DOKMAG_ID"].ToString());
            KorygId = dr.IsNull("POZ_KORYG_ID") ? 0 : int.Parse(dr["POZ_KORYG_ID"].ToString());
            NrStawkVat = dr.IsNull("POZ_NR_STAWKI_VAT") ? 0 : int.Parse(dr["POZ_NR_STAWKI_VAT"].ToString());
            RabatProcentowy = dr.IsNull("POZ_RABAT_PROCENTOWY") ? 0 : decimal.Parse(dr["POZ_RABAT_PROCENTOWY"].ToString());
            IloscNaStanie = dr.IsNull("POZ_ILOSC_NA_STANIE") ? 0 : decimal.Parse(dr["POZ_ILOSC_NA_STANIE"].ToString());
            DataZmianyStanu = dr.IsNull("POZ_DATA_ZMIANY_STANU") ? DateTime.MinValue : DateTime.Parse(dr["POZ_DATA_ZMIANY_STANU"].ToString());
            IdZastepowanego = dr.IsNull("POZ_ID_ZASTEPOWANEGO") ? 0 : int.Parse(dr["POZ_ID_ZASTEPOWANEGO"].ToString());
            StatusPotwierdzony = dr["POZ_STATUS_POTWIERDZONY"].ToString();
            DataPotwierdzenia = dr.IsNull("POZ_DATA_POTWIERDZENIA") ? DateTime.MinValue : DateTime.Parse(dr["POZ_DATA_POTWIERDZENIA"].ToString());
            ZmienilPotw = dr["POZ_ZMIENIL_POTW"].ToString();
            PotwierdzilId = dr.IsNull("POZ_POTWIERDZIL_ID") ? 0 : int.Parse(dr["POZ_POTWIERDZIL_ID"].ToString());
            // Unlike the other nullable ids, a null user id gives 2, not 0.
            UzytId = dr.IsNull("POZ_UZYT_ID") ? 2 : int.Parse(dr["POZ_UZYT_ID"].ToString());
            DataModyfikacji = DateTime.Parse(dr["POZ_DATA_MODYFIKACJI"].ToString());
            DokspId = dr.IsNull("DOKSP_ID") ? 0 : int.Parse(dr["DOKSP_ID"].ToString());
            Status = dr["POZ_STATUS"].ToString();
            Zrodlo = dr["POZ_ZRODLO"].ToString();
            IloscWDostawie = dr.IsNull("POZ_ILOSC_W_DOSTAWIE") ? 0 : decimal.Parse(dr["POZ_ILOSC_W_DOSTAWIE"].ToString());
            IdPowiazanej = dr.IsNull("POZ_ID_POWIAZANEJ") ? 0 : int.Parse(dr["POZ_ID_POWIAZANEJ"].ToString());
            Wazna = dr["POZ_WAZNA"].ToString();
            IpPotwierdzajacego = dr["POZ_IP_POTWIERDZAJACEGO"].ToString();
            NrMagazynuPoz = dr.IsNull("POZ_NR_MAGAZYNU") ? 0 : int.Parse(dr["POZ_NR_MAGAZYNU"].ToString());
            Znacznik = dr.IsNull("POZ_ZNACZNIK") ? 0 : int.Parse(dr["POZ_ZNACZNIK"].ToString());
            Niezwracalny = dr.IsNull("POZ_NIEZWRACALNY") ? "N" : dr["POZ_NIEZWRACALNY"].ToString();

            // A stored zero means there was no earlier quantity, so the current one is used. For
            // example, 0 with Ilosc 5 gives 5.
            IloscPrzedKorekta = decimal.Parse(dr["docmag_pozwal_odm"].ToString());

            if (IloscPrzedKorekta == decimal.Zero)
            {
                IloscPrzedKorekta = Ilosc;
            }

            CenaPrzedKorekta = decimal.Parse(dr["docmag_wart_poz_pierw"].ToString());

            if (CenaPrzedKorekta == decimal.Zero)
            {
                CenaPrzedKorekta = Cena;
            }

            NrDostawcy = dr["STConst_KONTR_ID"].ToString();
            Prefiks = dr["PREFIKS"].ToString();
            Indeks = dr["INDEKS"].ToString();
            Nazwa = dr["NAZWA_ARTYKULU"].ToString();
            Rodzaj_art = dr["ART_RODZAJ"].ToString();
            // The column name comes from MessageCatalog.mx rather than a literal, and the same
            // holds for RegId and the unit-of-measure column below.
            NumerSp = dr[MessageCatalog.mx(-967943013)].ToString();
            WartoscVat = dr.IsNull("POZ_WART_VAT") ? Decimal.Zero : Decimal.Parse(dr["POZ_WART_VAT"].ToString());
            DostId = dr.IsNull("DOKMAG_DOST_ID") ? 0 : int.Parse(dr["DOKMAG_DOST_ID"].ToString());
            RegId = dr.IsNull(MessageCatalog.mx(-967943235)) ? 0 : int.Parse(dr[MessageCatalog.mx(-967943235)].ToString());

            SredniaCenaZakupu = dr["POZ_SREDNIA_CENA_ZAKUPU"].ToDecimal();

            StatusSp = dr["POZ_STATUS_W_SP"].ToString();

            Uwagi = dr["DOKMAG_UWAGI"].ToString();
            Uzytkownik = dr.IsNull("WK_Pracownik") ? string.Empty : dr["WK_Pracownik"].ToString();
            TaryfaCelna = dr.IsNull("DOKMAG_TARIFF_COD") ? string.Empty : dr["DOKMAG_TARIFF_COD"].ToString();
            KodKraju = dr.IsNull("DOKMAG_PRODUCTION_COUNTRY") ? string.Empty : dr["DOKMAG_PRODUCTION_COUNTRY"].ToString();

            // These two columns exist only in some queries. When they are absent,
            // NrPrzekierowanego stays null and CenaZakupu stays 0.
            if (dr.Table.Columns.Contains("dokmag_kontr_przekier"))
            {
                NrPrzekierowanego = dr["dokmag_kontr_przekier"].ToString();
            }

            if (dr.Table.Columns.Contains("docmag_cena_art_kupna"))
            {
                CenaZakupu = decimal.Parse(dr["docmag_cena_art_kupna"].ToString());
            }

            // The numeric unit code read from the row is looked up in the collection from
            // JednostkiMiary.ZwrocJednMiar() to get the stored text.
            JednostkaMiary = JednostkiMiary.ZwrocJednMiar()[dr[MessageCatalog.mx(-967964221)].ToInt()];
            PodstawowaCenaZbytu = dr["STend_CENA_2"].ToDecimal();
            NrWalutyZbytu = dr["STend_NR_WALUTY"].ToInt();
            NrOryginalu = dr["NrOrg"].ToString();

            PozIdPz = 0;
            if (!dr.IsNull("PozPzId"))
            {
                PozIdPz = dr["PozPzId"].ToInt();
            }
        }

        /// <summary>
        /// Leaves every property at its default: strings null except StatusSp, numbers 0 and dates
        /// DateTime.MinValue. IloscPrzedKorekta and CenaPrzedKorekta have no setter, so they stay 0
        /// on objects built this way.
        /// </summary>
        public CLPozycja()
        {
        }

        public string Uzytkownik { get; set; }
        public int KontrId { get; set; }
        public string Uwagi { get; set; }
        public string NrPrzekierowanego { get; set; }
        public string MiesiacWZ { get; set; }
        public string JednostkaMiary { get; set; }
        public decimal PodstawowaCenaZbytu { get; set; }
        public int NrWalutyZbytu { get; set; }
        public string NrOryginalu { get; set; }
        public string OpisDokumentu { get; set; }
        public int PozIdPz { get; set; }

        /// <summary>
        /// Builds the object from the first row that ZWPozycje returns for the id, and returns null
        /// when no row comes back.
        /// </summary>
        public static CLPozycja ZaladujPozycje(int poz_id)
        {
            ZWPozycje zw = new ZWPozycje();
            DataTable dt = zw.ZaladujPozycje(poz_id);
            if (dt.Rows.Count > 0)
            {
                return new CLPozycja(dt.Rows[0]);
            }
            return null;
        }

        public decimal CenaZakupu { get; set; }
        public bool MaKaucje { get; set; }
        public int Znacznik { get; set; }
        public string NumerSp { get; set; }
        public string Prefiks { get; set; }
        public string Indeks { get; set; }
        public string Nazwa { get; set; }
        public string Rodzaj_art { get; set; }
        public int PozId { get; set; }
        public int DokmagId { get; set; }
        public int KorygId { get; set; }
        public int NrStawkVat { get; set; }
        public decimal RabatProcentowy { get; set; }
        public decimal IloscNaStanie { get; set; }
        public DateTime DataZmianyStanu { get; set; }
        public int IdZastepowanego { get; set; }
        public string StatusPotwierdzony { get; set; }
        public DateTime DataPotwierdzenia { get; set; }
        public string ZmienilPotw { get; set; }
        public int PotwierdzilId { get; set; }
        public int UzytId { get; set; }
        public DateTime DataModyfikacji { get; set; }
        public int DokspId { get; set; }
        public string Status { get; set; }
        public DateTime DataCzasStanu { get; set; }
        public string Zrodlo { get; set; }
        public decimal SredniaCenaZakupu { get; set; }
        public decimal IloscWDostawie { get; set; }
        public int IdPowiazanej { get; set; }
        public string Wazna { get; set; }
        public string IpPotwierdzajacego { get; set; }
        public virtual decimal WartoscVat { get; set; }
        public decimal Ilosc { get; set; }
        public string ZmienionaNazwa { get; set; }
        public string SztywnaCena { get; set; }
        public int ArtId { get; set; }
        public string Docelowo { get; set; }
        public decimal Cena { get; set; }
        /// <summary>
        /// Net price times (1 + rate/100), rounded to 2 places with halves away from zero. The rate
        /// comes from the VAT table at index NrStawkVat. For example, Cena 12.35 with a rate of 23
        /// gives 12.35 × 1.23 = 15.1905, which rounds to 15.19.
        /// </summary>
        public decimal CenaBrutto { get => Math.Round(Cena * (1 + (Decimal.Divide(StawkiVat.
            ZwrocWartoscVat()[NrStawkVat], 100))), 2, MidpointRounding.AwayFromZero); }
        public string StatusSp { get; set; } = string.Empty;
        public int NrMagazynuPoz { get; set; }
        /// <summary>
        /// Set only by the row constructor, from docmag_pozwal_odm or from Ilosc when that value is
        /// zero.
        /// </summary>
        public decimal IloscPrzedKorekta { get; }
        public decimal CenaPrzedKorekta { get; }
        public int DostId { get; set; }
        public string NrDostawcy { get; set; }
        private int regId;
        /// <summary>
        /// The stored id is returned only while CLOgolne.KontrolaRegeneracji is on, and reads give
        /// 0 otherwise. The setter always stores the value, so turning the flag back on shows it
        /// again.
        /// </summary>
        public int RegId { get => CLOgolne.KontrolaRegeneracji ? regId : 0; set => regId = value; }
        public string TaryfaCelna { get; set; }
        public string KodKraju { get; set; }
        public string Niezwracalny { get; set; }

        /// <summary>
        /// Public fields with no setter logic. Nothing in this class assigns them.
        /// </summary>
        public bool RegAutomat = false;
        public CLDokumentMag DokumentMag = null;
        public CLDokumentSp DokumentSp = null;


        /// <summary>
        /// Keys are column names, most of them the ones the row constructor reads. The joined
        /// article, supplier and document columns are not included, while POZ_DATA_CZAS_STANU is
        /// included even though the constructor never fills DataCzasStanu. Numbers and dates are
        /// formatted with the current culture, and missing dates come out as DateTime.MinValue
        /// text. Dictionary.Add throws on a repeated key, so any new entry needs a new name.
        /// </summary>
        public Dictionary<string, string> ZwrocSlownikPoleWartosc()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("POZ_CENA", Cena.ToString());
            dic.Add("POZ_ILOSC", Ilosc.ToString());
            dic.Add("POZ_WART_VAT", (WartoscVat).ToString());
            dic.Add("POZ_ZMIENIONA_NAZWA", ZmienionaNazwa);
            dic.Add("POZ_SZTYWNA_CENA", SztywnaCena);
            dic.Add("STend_ART_ID", ArtId.ToString());
            dic.Add("POZ_DOCELOWO", Docelowo);
            dic.Add("POZid", PozId.ToString());
            dic.Add("DOKMAG_ID", DokmagId.ToString());
            dic.Add("POZ_KORYG_ID", KorygId.ToString());
            dic.Add("POZ_NR_STAWKI_VAT", NrStawkVat.ToString());
            dic.Add("POZ_RABAT_PROCENTOWY", RabatProcentowy.ToString());
            dic.Add("POZ_ILOSC_NA_STANIE", IloscNaStanie.ToString());
            dic.Add("POZ_DATA_ZMIANY_STANU", DataZmianyStanu.ToString());
            dic.Add("POZ_ID_ZASTEPOWANEGO", IdZastepowanego.ToString());
            dic.Add("POZ_STATUS_POTWIERDZONY", StatusPotwierdzony);
            dic.Add("POZ_DATA_POTWIERDZENIA", DataPotwierdzenia.ToString());
            dic.Add("POZ_ZMIENIL_POTW", ZmienilPotw);
            dic.Add("POZ_POTWIERDZIL_ID", PotwierdzilId.ToString());
            dic.Add("POZ_UZYT_ID", UzytId.ToString());
            dic.Add("POZ_DATA_MODYFIKACJI", DataModyfikacji.ToString());
            dic.Add("DOKSP_ID", DokspId.ToString());
            dic.Add("POZ_STATUS", Status);
            dic.Add("POZ_DATA_CZAS_STANU", DataCzasStanu.ToString());
            dic.Add("POZ_ZRODLO", Zrodlo);
            dic.Add("POZ_SREDNIA_CENA_ZAKUPU", SredniaCenaZakupu.ToString());
            dic.Add("POZ_ILOSC_W_DOSTAWIE", IloscWDostawie.ToString());
            dic.Add("POZ_ID_POWIAZANEJ", IdPowiazanej.ToString());
            dic.Add("POZ_WAZNA", Wazna);
            dic.Add("POZ_IP_POTWIERDZAJACEGO", IpPotwierdzajacego);
            dic.Add("POZ_NR_MAGAZYNU", NrMagazynuPoz.ToString());
            dic.Add("POZ_ZNACZNIK", Znacznik.ToString());
            // The row constructor sets "N", but the parameterless constructor
            // leaves it null, which is added as is.
            dic.Add("POZ_NIEZWRACALNY", Niezwracalny);
            return dic;
        }

        /// <summary>
        /// Asks ZWPozycje whether a correction exists for this PozId.
        /// </summary>
        public bool CzyJestKorekta()
        {
            ZWPozycje kr = new ZWPozycje();
            return kr.CzyJestKorekta(PozId);
        }

        /// <summary>
        /// ostatnia is passed on to ZWPozycje unchanged. If that call returns false, the outputs
        /// fall back to this object's own Cena and Ilosc, so the caller always gets values.
        /// </summary>
        public void ZwrocCeneIloscPoKorektach(out decimal cena, out decimal ilosc, bool ostatnia)
        {
            ZWPozycje zw = new ZWPozycje();
            if (!zw.ZwrocCeneIloscPoKorektach(PozId, ostatnia, out cena, out ilosc))
            {
                cena = Cena;
                ilosc = Ilosc;
            }
        }

        /// <summary>
        /// The document id, line id and user id come from this object and User.CurrentUser. Only
        /// the correction's own document id and the before and after values come from the caller,
        /// and the string that ZWPozycje returns is passed back.
        /// </summary>
        public string UtworzPozycjeKorekty(int doksp_id_korekty, decimal ilosc_po, decimal cena_po, decimal do_zwrotu,
            decimal cena_przed, decimal ilosc_przed, bool przelicz_kurs)
        {
            ZWPozycje zw = new ZWPozycje();
            return zw.UtworzPozycjeKorekty(doksp_id_korekty, DokspId, PozId, ilosc_po, cena_po, do_zwrotu,
                User.CurrentUser.Uzyt_id, cena_przed, ilosc_przed, przelicz_kurs);
        }

        public bool UsunPozycjeKorekty()
        {
            ZWPozycje zw = new ZWPozycje();
            // RegId follows the regeneration flag, so 0 is sent while KontrolaRegeneracji is off.
            return zw.UsunPozycjeKorekty(DokspId, PozId, RegId, User.CurrentUser.Uzyt_id);
        }

        /// <summary>
        /// Shows the net Cena when CLOgolne.NettoBrutto is true and CenaBrutto otherwise. The
        /// "#0.00" format always gives two decimals and at least one integer digit, so 0.5 becomes
        /// "0.50".
        /// </summary>
        public string ZwrocCeneTekst() => SelroTro.Ogolne.CLOgolne.NettoBrutto ? this.Cena.ToString("#0.00") : this.CenaBrutto.ToString("#0.00");
    }
}
