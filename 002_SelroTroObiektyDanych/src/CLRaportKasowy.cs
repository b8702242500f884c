/*
 * Wraps cash reports that the ZWKasa data layer returns as DataTable rows. CLRaportKasowy is built
 * either from a row with rap_* columns or from explicit values for a freshly opened report. Its
 * static methods fetch reports for a cash register on behalf of User.CurrentUser and wrap only the
 * first row of the result. ClRaportKasowyWew does the same for RAPKWEW_* rows, which are tied to a
 * main report and an internal cash register, and it derives a balance by summing that report's
 * cash documents. Each lookup returns null only when the data layer hands back a null table.
 */
using System;
using System.Data;
using SelroTro.Zwrotnica;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Klasa reprezentująca raport kasowy
    /// </summary>
    public class CLRaportKasowy
    {
        /// <summary>
        /// Konstruktor wewnętrzny
        /// </summary>
        public CLRaportKasowy(DataRow dr)
        {
            // The Parse calls throw on empty or malformed values. The TryParse calls below instead
            // leave the field at its default when the value is empty, for example DBNull becomes
            // "" and then DateTime.MinValue or 0.
            Rap_id = Int32.Parse(dr["rap_id"].ToString());
            Numer = dr["Rap_nr"].ToString();
            DataOtwarcia = DateTime.Parse(dr["rap_data_otwarcia"].ToString());
            DateTime.TryParse(dr["rap_data_zamkniecia"].ToString(), out _data_zamk);
            Decimal.TryParse(dr["rap_wart_otw"].ToString(), out _warto);
            Decimal.TryParse(dr["rap_wart_zam"].ToString(), out _wartz);
            // char.Parse needs a string of exactly one character, so a status stored as "" or "OZ"
            // throws here.
            Stan = char.Parse(dr["rap_status"].ToString());
            NrKasy = Int32.Parse(dr["kasa_id"].ToString());


        }
        public CLRaportKasowy(Int32 rid, string rnr, int kid, DateTime data,
                              decimal wart)
        {
            // A report created this way starts open ('O'), and its closing date and closing amount
            // keep their defaults (DateTime.MinValue and 0).
            Rap_id = rid; Numer = rnr; DataOtwarcia = data; KwotaOtwarcia = wart; Stan = 'O'; NrKasy = kid;
        }

        private Int32 _rid, _nrk;
        private string _nr;
        private DateTime _data_otw, _data_zamk;
        private decimal _warto, _wartz;
        private char _status;

        /// <summary>
        /// Identyfikator raportu
        /// </summary>
        public Int32 Rap_id
        {
            get { return _rid; }
            set { _rid = value; }
        }

        /// <summary>
        /// Numer raportu
        /// </summary>
        public string Numer
        {
            get { return _nr; }
            set { _nr = value; }
        }
        /// <summary>
        /// Data otwarcia raportu
        /// </summary>
        public DateTime DataOtwarcia
        {
            get { return _data_otw; }
            set { _data_otw = value; }
        }
        /// <summary>
        /// Data otwarcia jako string (jeśli jeszcze nie otwarty to pusty stringZ
        /// </summary>
        public string DataOtwarciaStr
        {
            get
            {
                // DateTime.MinValue is the "not set" marker, matching what the row constructor
                // leaves after a failed TryParse. The non-empty text comes from DateTime.ToString,
                // so it follows the current culture.
                if (this._data_otw == DateTime.MinValue) return "";
                else return this._data_otw.ToString();
            }
        }
        /// <summary>
        /// Data zamkniecia raportu
        /// </summary>
        public DateTime DataZamkniecia
        {
            get { return _data_zamk; }
            set { _data_zamk = value; }
        }
        /// <summary>
        /// Data zamknięcia jako string. Jeśli jeszcze nie zamknżity to nic.
        /// </summary>
        public string DataZamknieciaStr
        {
            get
            {
                if (this._data_zamk == DateTime.MinValue) return "";
                else return this._data_zamk.ToString();
            }
        }
        /// <summary>
        /// Kwota otwarcia
        /// </summary>
        public Decimal KwotaOtwarcia
        {
            get { return _warto; }
            set { _warto = value; }
        }
        /// <summary>
        /// Kwota zamknięcia
        /// </summary>
        public Decimal KwotaZamkniecia
        {
            get { return _wartz; }
            set { _wartz = value; }
        }
        /// <summary>
        /// Status raportu O-otwary, Z-zamknięty, X-anulowany
        /// </summary>
        public char Stan
        {
            get { return _status; }
            set { _status = value; }
        }
        /// <summary>
        /// Identyfikator kasy
        /// </summary>
        public Int32 NrKasy
        {
            get { return _nrk; }
            set { _nrk = value; }
        }
        /// <summary>
        /// Zwraca otwarty raport lub tworzy nowy jeśli nie istnieje otwarty
        /// dla danej kasy
        /// </summary>
        public static CLRaportKasowy ZwrocOtwartyLubNowy(Int32 nrKasy)
        {
            ZWKasa da = new ZWKasa();
            // The last argument, true, is the only difference from ZwrocOtwarty1, which passes
            // false.
            DataTable dt = da.ZwrocOtwartyLubNowyRaport(nrKasy, User.CurrentUser.Uzyt_id, true);
            // A non-null table is assumed to have at least one row, and any rows after the first
            // are ignored.
            if (dt != null) return new CLRaportKasowy(dt.Rows[0]);
            else return null;
        }

        /// <summary>
        /// Zwraca otwarty raport
        /// </summary>
        public static CLRaportKasowy ZwrocOtwarty1(Int32 nrKasy)
        {
            ZWKasa da = new ZWKasa();
            DataTable dt = da.ZwrocOtwartyLubNowyRaport(nrKasy, User.CurrentUser.Uzyt_id, false);
            if (dt != null) return new CLRaportKasowy(dt.Rows[0]);
            else return null;
        }

        /// <summary>
        /// Zamyka raport.
        /// </summary>
        public bool Zamknij()
        {
            ZWKasa da = new ZWKasa();
            // Passes through whatever the data layer reports, and records the current user as the
            // one closing the report.
            var x = da.ZamknijRaportKasowy(this.Rap_id, User.CurrentUser.Uzyt_id);
            return x;
        }

        /// <summary>
        /// Zwraca wszystkie raporty kasowe dla danej kasy
        /// </summary>
        public static DataTable ZwrocRaporty(int nrKasy)
        {
            ZWKasa zw_kasa = new ZWKasa();
            // The first argument is always the fixed character 'W', so callers choose only the
            // cash register.
            DataTable dt = zw_kasa.ZwrocRaportyKasowe('W', nrKasy);
       
            return dt;  
        }
        /// <summary>
        /// Drukuj dokument
        /// </summary>
        public void Wydrukuj()
        {
            ZWKasa da = new ZWKasa();
            da.DrukujRaportKasowy(Rap_id, User.CurrentUser.Uzyt_id);
        }

    }

    /// <summary>
    /// Internal cash report that belongs to a main report (RapGl_id) and an internal cash register
    /// (KasaWew_id), with the owning user in Uzyt_id.
    /// </summary>
    public class ClRaportKasowyWew
    {
        public ClRaportKasowyWew(DataRow dr)
        {
            Rapwew_id = Int32.Parse(dr["RAPKWEW_id"].ToString());
            RapGl_id = Int32.Parse(dr["rap_id"].ToString());
            DataOtwarcia = DateTime.Parse(dr["RAPKWEW_data_otwarcia"].ToString());
            
            // Only the closing date is checked for DBNull, so it stays null while the report is
            // open. The decimal and integer columns below must be non-null or Parse throws.
            if (!dr.IsNull("RAPKWEW_data_zamkniecia"))
                DataZamkniecia = DateTime.Parse(dr["RAPKWEW_data_zamkniecia"].ToString());
            
            Wart_otwarcia =  Decimal.Parse(dr["RAPKWEW_wart_otw"].ToString());
            Wart_zamkniecia = Decimal.Parse(dr["RAPKWEW_wart_zam"].ToString());
            Status = dr["RAPKWEW_status"].ToString();
            Numer = dr["RAPKWEW_nr"].ToString();
            KasaWew_id = Int32.Parse(dr["RAPKWEW_KASAWEW_id"].ToString());
            Uzyt_id = Int32.Parse(dr["uzyt_id"].ToString());
        }
        public Int32 Rapwew_id { get; set; }
        public Int32 RapGl_id { get; set; }
        public DateTime DataOtwarcia { get; set; }
        /// <summary>
        /// Nullable, unlike CLRaportKasowy, which uses DateTime.MinValue for the same "not closed"
        /// state.
        /// </summary>
        public DateTime? DataZamkniecia { get; set; }
        public Decimal Wart_otwarcia { get; set; }
        public Decimal Wart_zamkniecia { get; set; }
        public string Status { get; set; }
        public string Numer { get; set; }
        public Int32 KasaWew_id { get; set; }
        public Int32 Uzyt_id { get; set; }

        public static ClRaportKasowyWew ZwrocRaportKasowyWew(Int32 uzyt_id)
        {
            ZWKasa da = new ZWKasa();
            DataTable dt = da.ZwrocOtwartyRaportKasowyUzytkownika(uzyt_id);
 
            // Looks the report up by user, while ZwrocOtwartyRaportWew and ZwrocRaportWew look it
            // up by cash register id.
            if (dt == null) return null; else return new ClRaportKasowyWew(dt.Rows[0]);
    
        }

        /// <summary>
        /// All four ids are forwarded unchanged, and the report the data layer returns is wrapped
        /// from its first row.
        /// </summary>
        public static ClRaportKasowyWew OtworzNowyRaportKasowy(int rapWew_id, int uzyt_id, Int32 kasawew_id, Int32 rapGl_id )
        {
            ZWKasa da = new ZWKasa();
            DataTable dt = da.OtworzNowyRaportKasowy(rapWew_id, uzyt_id, kasawew_id, rapGl_id);
           
            if (dt == null) return null; else return new ClRaportKasowyWew(dt.Rows[0]);
        }

        public static ClRaportKasowyWew ZwrocOtwartyRaportWew(Int32 kasa_id)
        {
            ZWKasa da = new ZWKasa();
            DataTable dt = da.ZwrocOtwartyRaportKasowyWew(kasa_id);
            if (dt == null) return null; else return new ClRaportKasowyWew(dt.Rows[0]);
        }
        public static ClRaportKasowyWew ZwrocRaportWew(Int32 kasa_id, Int32 raportGl_id, Boolean tylko_otwarte)
        {
            ZWKasa da = new ZWKasa();
            DataTable dt = da.ZwrocRaportKasowyWew(kasa_id, raportGl_id, tylko_otwarte);
            if (dt == null) return null; else return new ClRaportKasowyWew(dt.Rows[0]);
        }
        /// <summary>
        /// Na podstawie dokumentów kasowych określa bilans raportu.
        /// </summary>
        public decimal PrzeliczBilansRaportu()
        {
            // Only documents with Status 'W' count. Rodzaj 'P' adds and any other Rodzaj
            // subtracts. For example, W/P 100, W/K 30 and X/P 50 give 100 - 30 = 70.
            decimal wartosc = 0;
            // Documents are selected by the main report, the internal cash register and the
            // internal report together, and each row is wrapped in CLDokumentKasowy to read its
            // status, kind and value.
            foreach (DataRow item in CLDokumentKasowy.ZwrocDokumentyKasowe(RapGl_id, KasaWew_id, Rapwew_id).Rows)
            {
                CLDokumentKasowy dok = new CLDokumentKasowy(item);
                if (dok.Status == 'W')
                {
                    if (dok.Rodzaj == 'P')
                    {
                        wartosc = wartosc + dok.Wartosc;
                    }
                    else
                    {
                        wartosc = wartosc - dok.Wartosc;
                    }
                }
            }
            return wartosc;
        }
    }
}
