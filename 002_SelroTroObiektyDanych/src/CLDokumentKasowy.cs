/*
 * Holds one cash document header, filled either from a DataRow or from separate values, and
 * forwards every database action to a new Zw.ZWKasa object created in each method. Zapisz writes
 * the saved id and number back into _Dok_id and _Numer through out parameters. AktualizujUwagi,
 * AktualizujKontrahenta, Usun, Drukuj and ZwrocPozycjeDokumentu then use that id, so a document
 * built from values must be saved before those calls. Lines are loaded only on request into
 * ListaPozycji.
 */
using System;
using System.Data;
using Zw = SelroTro.Zwrotnica;
using Ogl = SelroTro.Ogolne;
using System.Collections.Generic;
using SelroTro.Ogolne;

namespace SelroTro.ObiektyDanych
{
    public class CLDokumentKasowy
    {
        private int _Dok_id;
        private int _Rap_id;
        private string _Numer;
        private DateTime _DataWystawienia;
        private int _Kontr_id;
        private string _Kontr;
        private char _Rodzaj;
        private int _Uzyt_id;
        private string _Uzyt;
        private char _StanWydruku;
        private decimal _Wartosc;
        private string _Opis;
        private char _Status;
        /// <summary>
        /// Lines keyed by Poz_id; both constructors leave it empty until ZwrocPozycjeDokumentu
        /// fills it.
        /// </summary>
        private Dictionary<int, CLPozycjaDokumentuKasowego> _ListaPozycji;
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _RapWew_id;
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Uwagi;
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _RozliczenieZbiorcze;

        /// <summary>
        /// The row must contain every column read here. int.Parse, DateTime.Parse and decimal.Parse
        /// throw on an empty or invalid value, and char.Parse throws unless the text is exactly one
        /// character.
        /// </summary>
        public CLDokumentKasowy(DataRow dr)
        {
            Dok_id = int.Parse(dr[Tlumaczenie.zwDOK_ID].ToString());
            Rap_id = int.Parse(dr[Tlumaczenie.zwRAP_ID].ToString());
            Numer = dr[Tlumaczenie.zwNUMER].ToString();
            DataWystawienia = DateTime.Parse(dr[Tlumaczenie.zwDATA_WYST].ToString());
            // TryParse writes straight into the field, so an empty or non-numeric contractor value
            // gives 0 instead of throwing.
            Int32.TryParse(dr[Tlumaczenie.zwKONTR_ID].ToString(), out _Kontr_id);
            Kontr = dr[Tlumaczenie.zwKONTR].ToString();
            Rodzaj = char.Parse(dr[Tlumaczenie.zwRODZAJ].ToString());
            Uzyt_id = int.Parse(dr[Tlumaczenie.zwUZYT_ID].ToString());
            Uzyt = dr[Tlumaczenie.zwUZYT].ToString();
            StanWydruku = char.Parse(dr[Tlumaczenie.zwSTAN_WYDRUKU].ToString());
            Wartosc = decimal.Parse(dr[Tlumaczenie.zwWARTOSC].ToString());
            Opis = dr[Tlumaczenie.zwOPIS].ToString();
            Status = char.Parse(dr[Tlumaczenie.zwSTATUS].ToString());
            // A null RAPWEW_ID leaves RapWew_id at 0.
            if (!dr.IsNull(Tlumaczenie.zwRAPWEW_ID)) RapWew_id = Int32.Parse(dr[Tlumaczenie.zwRAPWEW_ID].ToString());
            Uwagi = (dr.IsNull(Tlumaczenie.zwUWAGI)) ? string.Empty : dr[Tlumaczenie.zwUWAGI].ToString();
            // IL_DOKUM is optional: a missing column or a null value both count as 1. For example
            // 3 makes RozliczenieZbiorcze true, and 1 makes it false.
            int il_doku = 1;
            if (dr.Table.Columns.Contains(Tlumaczenie.zwIL_DOKUM))
                il_doku = (dr.IsNull(Tlumaczenie.zwIL_DOKUM) ? 1 : Int32.Parse(dr[Tlumaczenie.zwIL_DOKUM].ToString()));
            RozliczenieZbiorcze = (il_doku > 1);
            ListaPozycji = new Dictionary<int, CLPozycjaDokumentuKasowego>();
        }

        /// <summary>
        /// Dok_id stays 0 and Numer, Kontr, Uzyt and Opis stay null until Zapisz or a caller sets
        /// them.
        /// </summary>
        public CLDokumentKasowy(int rid, DateTime data, int konid, int uid, char rodz, int rwew_id, char status, string uwagi)
        {
            Rap_id = rid;
            DataWystawienia = data;
            Kontr_id = konid;
            Uzyt_id = uid;
            Rodzaj = rodz;
            Status = status;
            RapWew_id = rwew_id;
            Uwagi = uwagi;
            _ListaPozycji = new Dictionary<int, CLPozycjaDokumentuKasowego>();
        }

        public int RapWew_id
        {
            get { return _RapWew_id; }
            set { _RapWew_id = value; }
        }
        public int Dok_id
        {
            get { return _Dok_id; }
            set { _Dok_id = value; }
        }

        public int Rap_id
        {
            get { return _Rap_id; }
            set { _Rap_id = value; }
        }

        public string Numer
        {
            get { return _Numer; }
            set { _Numer = value; }
        }

        public DateTime DataWystawienia
        {
            get { return _DataWystawienia; }
            set { _DataWystawienia = value; }
        }

        public int Kontr_id
        {
            get { return _Kontr_id; }
            set { _Kontr_id = value; }
        }

        public string Kontr
        {
            get { return _Kontr; }
            set { _Kontr = value; }
        }

        public char Rodzaj
        {
            get { return _Rodzaj; }
            set { _Rodzaj = value; }
        }

        public int Uzyt_id
        {
            get { return _Uzyt_id; }
            set { _Uzyt_id = value; }
        }

        public string Uzyt
        {
            get { return _Uzyt; }
            set { _Uzyt = value; }
        }

        public char StanWydruku
        {
            get { return _StanWydruku; }
            set { _StanWydruku = value; }
        }

        public decimal Wartosc
        {
            get { return _Wartosc; }
            set { _Wartosc = value; }
        }

        public string Opis
        {
            get { return _Opis; }
            set { _Opis = value; }
        }

        public char Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        public Dictionary<int, CLPozycjaDokumentuKasowego> ListaPozycji
        {
            get { return _ListaPozycji; }
            set { _ListaPozycji = value; }
        }

        public string Uwagi
        {
            get { return _Uwagi; }
            set { _Uwagi = value; }
        }

        public bool RozliczenieZbiorcze
        {
            get { return _RozliczenieZbiorcze; }
            set { _RozliczenieZbiorcze = value; }
        }

        /// <summary>
        /// Uses the same Tlumaczenie column keys that the row constructor reads and leaves out
        /// Kontr, Uzyt, Opis, RapWew_id and RozliczenieZbiorcze. Numer and Uwagi must be non-null
        /// because ToString is called on them. DataWystawienia and Wartosc are formatted with the
        /// current culture.
        /// </summary>
        public Dictionary<string, string> ZwrocSlownikPoleWartosc()
        {
            Dictionary<string, string> wartosci = new Dictionary<string, string>();
            wartosci[Tlumaczenie.zwDOK_ID] = Dok_id.ToString();
            wartosci[Tlumaczenie.zwDATA_WYST] = DataWystawienia.ToString();
            wartosci[Tlumaczenie.zwNUMER] = Numer.ToString();
            wartosci[Tlumaczenie.zwKONTR_ID] = Kontr_id.ToString();
            wartosci[Tlumaczenie.zwRAP_ID] = Rap_id.ToString();
            wartosci[Tlumaczenie.zwRODZAJ] = Rodzaj.ToString();
            wartosci[Tlumaczenie.zwSTAN_WYDRUKU] = StanWydruku.ToString();
            wartosci[Tlumaczenie.zwSTATUS] = Status.ToString();
            wartosci[Tlumaczenie.zwUZYT_ID] = Uzyt_id.ToString();
            wartosci[Tlumaczenie.zwWARTOSC] = Wartosc.ToString();
            wartosci[Tlumaczenie.zwUWAGI] = Uwagi.ToString();
            return wartosci;
        }

        /// <summary>
        /// Static pass-through that returns the table produced by ZWKasa for the given report ids.
        /// </summary>
        public static DataTable ZwrocDokumentyKasowe(int rap_id, int kasawew_id, int rapwew_id)
        {
            Zw.ZWKasa zWKasa = new Zw.ZWKasa();
            return zWKasa.ZwrocDokumentyKasowe(rap_id, kasawew_id, rapwew_id);
        }

        /// <summary>
        /// The current _Dok_id is passed in, and the data layer's new id and number come back in
        /// the same fields through out. przygotowanie and filia_id are only forwarded. The bool
        /// result is the data layer's.
        /// </summary>
        public bool Zapisz(bool przygotowanie, int filia_id)
        {
            Zw.ZWKasa zWKasa = new Zw.ZWKasa();
            return zWKasa.ZapiszDokumentKasowy(_Rap_id, _DataWystawienia, _Kontr_id, _Uzyt_id, _Rodzaj, przygotowanie,
                _Dok_id, _RapWew_id, _Status, filia_id, _Uwagi, out _Dok_id, out _Numer);
        }

        /// <summary>
        /// Sends the current Uwagi with the logged-in user's id rather than the document's Uzyt_id.
        /// </summary>
        public bool AktualizujUwagi()
        {
            Zw.ZWKasa zWKasa = new Zw.ZWKasa();
            return zWKasa.AktualizujUwagiDokKasowy(_Dok_id, _Uwagi, User.CurrentUser.Uzyt_id);
        }

        /// <summary>
        /// Like AktualizujUwagi, uses the current user's id. Nothing is returned, so the result is
        /// not checked here.
        /// </summary>
        public void AktualizujKontrahenta()
        {
            Zw.ZWKasa zWKasa = new Zw.ZWKasa();
            zWKasa.AktualizujKontrahentaKasa(_Dok_id, _Kontr_id, User.CurrentUser.Uzyt_id);
        }

        public void Usun()
        {
            Zw.ZWKasa zWKasa = new Zw.ZWKasa();
            // Passes Uwagi along with the delete, so set it first if the delete should carry a
            // note.
            zWKasa.UsunDokumentKasowy(_Dok_id, User.CurrentUser.Uzyt_id, Uwagi);
        }

        public bool Drukuj(bool pdf)
        {
            Zw.ZWKasa zWKasa = new Zw.ZWKasa();
            // The document's own Uzyt_id and the computer name go to the printer call. pdf selects
            // the data layer's PDF path.
            return zWKasa.WydrukujDokumentKasowy(_Dok_id, _Rodzaj, _Uzyt_id, CLOgolne.NazwaKomputera, pdf);
        }

        public static DataTable ZwrocRaportyKasoweEksport(int rap_id, int kasa_id, DateTime dataOd, DateTime dataDo)
        {
            Zw.ZWKasa zWKasa = new Zw.ZWKasa();
            return zWKasa.ZwrocRaportyKasoweEksport(rap_id, kasa_id, dataOd, dataDo);
        }

        public void ZwrocPozycjeDokumentu()
        {
            // A fresh dictionary is created before filling, so calling this again replaces the
            // lines instead of adding to them. Add throws if two rows share a Poz_id.
            _ListaPozycji = new Dictionary<int, CLPozycjaDokumentuKasowego>();
            Zw.ZWKasa zWKasa = new Zw.ZWKasa();
            foreach (DataRow dr in zWKasa.ZwrocPozycjeDokumentuKasowego(_Dok_id).Rows)
            {
                CLPozycjaDokumentuKasowego poz = new CLPozycjaDokumentuKasowego(dr);
                _ListaPozycji.Add(poz.Poz_id, poz);
            }
        }

        internal static CLDokumentKasowy FindLastCashDocument(int rap_id, int kontr_id, int uzyt_id, char rodzaj, int rapwew_id, char status)
        {
            var wa = new Zw.ZWKasa();
            var dt = wa.ZwrocOstatniDokumentKasowy(rap_id, kontr_id, uzyt_id, rodzaj, rapwew_id, status);
            // Returns null only when the data layer returns no table. A non-null table must hold
            // at least one row for Rows[0].
            return (dt == null) ? null : new CLDokumentKasowy(dt.Rows[0]);
        }
    }
}
