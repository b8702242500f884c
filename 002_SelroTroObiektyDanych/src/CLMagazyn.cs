/*
 * Represents one warehouse record and moves it between database rows and SQL fragments. Rows from
 * ZWMagazyn queries become objects through the DataRow constructor, which turns "T" flag text into
 * bools, and the *Char properties turn them back into 'T' or 'N' for writing. ZapiszMagazyn sends
 * every column as a "column=value" fragment. AktualizujMagazyn compares this object, which holds
 * the new values, with the object as it was before editing and sends only the changed columns.
 * Text values pass through EscapeSql before they are embedded, and ZWMagazyn receives the fragment
 * lists and returns a result code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using SelroTro.ObiektyDanych;
using SelroTro.Ogolne;
using SelroTro.Zwrotnica;

namespace SelroTro.ObiektyDanych
{
    public class CLMagazyn
    {
        /// <summary>
        /// Read from mag_id_domyslny; the pre-edit object's value identifies the row in
        /// AktualizujMagazyn.
        /// </summary>
        private int _NrMagazynu;
        private bool _Aktywny;
        private string _Nazwa;
        private bool _Zakupy;
        private bool _Sprzedaz;
        private bool _SprzedazOnline;
        private int _CzasDostawy;
        private bool _Remanent;
        private bool _RozchodWew;
        private string _Opis;
        /// <summary>
        /// Kept as raw column text, not as a flag, and written back quoted as it is.
        /// </summary>
        private string _GlownyDlaFilii;
        private int _FilliaId;

        /// <summary>
        /// Sets only the number; every other field keeps its default (false, 0 or null) until it is
        /// set through the properties.
        /// </summary>
        public CLMagazyn(int nr_mag)
        {
            _NrMagazynu = nr_mag;
        }

        /// <summary>
        /// Any flag text other than exactly "T" reads as false, including "t", "N" or the empty
        /// string from DBNull. Int32.Parse on mag_czas_dostawy throws on a null or non-numeric
        /// value, while Filia_id alone falls back to 0 when it is null.
        /// </summary>
        public CLMagazyn(DataRow dr)
        {
            _NrMagazynu = Int32.Parse(dr["mag_id_domyslny"].ToString());
            _Aktywny = dr["mag_aktywny"].ToString() == "T";
            _Nazwa = dr["mag_nazwa"].ToString();
            _Zakupy = dr["mag_zakupy"].ToString() == "T";
            _Sprzedaz = dr["mag_sprzedaz"].ToString() == "T";
            _SprzedazOnline = dr["mag_sprzedaz_online"].ToString() == "T";
            _CzasDostawy = Int32.Parse(dr["mag_czas_dostawy"].ToString());
            _Remanent = dr["mag_bierzacy_remanent"].ToString() == "T";
            _Opis = dr["mag_opis"].ToString();
            _FilliaId = dr.IsNull("Filia_id") ? 0 : Int32.Parse(dr["Filia_id"].ToString());
            _GlownyDlaFilii = dr["mag_glowny_dla_filii"].ToString();
            _RozchodWew = dr["mag_mag_rozchod_wew"].ToString() == "T";
        }

        public CLMagazyn(int _nrMag, bool _aktywny, string _nazwa, bool _zakupy, 
            bool _sprzedaz, bool _sprzedazOnline, int _czasDostawy, bool _remanent, 
            string _opis, string _glowny_dla_filii, int _filia_id, bool _rozchodWew)
        {
            _NrMagazynu = _nrMag;
            _Aktywny = _aktywny;
            _Nazwa = _nazwa;
            _Zakupy = _zakupy;
            _Sprzedaz = _sprzedaz;
            _SprzedazOnline = _sprzedazOnline;
            _CzasDostawy = _czasDostawy;
            _Remanent = _remanent;
            _Opis = _opis;
            _GlownyDlaFilii = _glowny_dla_filii;
            _FilliaId = _filia_id;
            _RozchodWew = _rozchodWew;
        }

        public int NrMagazynu
        {
            get { return _NrMagazynu; }
            set { _NrMagazynu = value; }
        }

        public bool Aktywny
        {
            get { return _Aktywny; }
            set { _Aktywny = value; }
        }

        /// <summary>
        /// Converts back to the database flag form, with true giving 'T' and false giving 'N'; the
        /// other *Char properties follow the same rule.
        /// </summary>
        public char AktywnyChar
        {
            get { return Aktywny ? 'T' : 'N'; }
        }

        public string Nazwa
        {
            get { return _Nazwa; }
            set { _Nazwa = value; }
        }

        public bool Zakupy
        {
            get { return _Zakupy; }
            set { _Zakupy = value; }
        }

        public char ZakupyChar
        {
            get { return _Zakupy ? 'T' : 'N'; }
        }

        public bool Sprzedaz
        {
            get { return _Sprzedaz; }
            set { _Sprzedaz = value; }
        }

        public char SprzedazChar
        {
            get { return _Sprzedaz ? 'T' : 'N'; }
        }

        public bool SprzedazOnline
        {
            get { return _SprzedazOnline; }
            set { _SprzedazOnline = value; }
        }

        public char SprzedazOnlineChar
        {
            get { return _SprzedazOnline ? 'T' : 'N'; }
        }

        public int CzasDostawy
        {
            get { return _CzasDostawy; }
            set { _CzasDostawy = value; }
        }

        public bool Remanent
        {
            get { return _Remanent; }
            set { _Remanent = value; }
        }

        public char RemanentChar
        {
            get { return _Remanent ? 'T' : 'N'; }
        }

        public bool RozchodWew
        {
            get { return _RozchodWew; }
            set { _RozchodWew = value; }
        }

        public char RozchodWewChar
        {
            get { return _RozchodWew ? 'T' : 'N'; }
        }

        public string Opis
        {
            get { return _Opis; }
            set { _Opis = value; }
        }

        public string GlownyDlaFilii
        {
            get { return _GlownyDlaFilii; }
            set { _GlownyDlaFilii = value; }
        }

        public int FiliaId
        {
            get { return _FilliaId; }
            set { _FilliaId = value; }
        }

        /// <summary>
        /// Doubles every apostrophe, so a value like 12'B becomes 12''B inside a quoted SQL
        /// literal. Null passes through as null, and concatenating it yields the empty literal ''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public char ZapiszMagazyn()
        {
            // Fragments are built in a fixed order and handed to ZWMagazyn as a list. Numeric
            // columns are written without quotes, and text and flags go inside single quotes.
            List<string> listaParam = new List<string>();
            listaParam.Add("mag_aktywny='" + AktywnyChar + "'");
            // Only an exactly empty name is left out; a null name is not equal to String.Empty and
            // is written as mag_nazwa=''.
            if (_Nazwa != String.Empty)
                listaParam.Add("mag_nazwa='" + EscapeSql(_Nazwa) + "'");
            listaParam.Add("mag_zakupy='" + ZakupyChar + "'");
            listaParam.Add("mag_sprzedaz='" + SprzedazChar + "'");
            listaParam.Add("mag_sprzedaz_online='" + SprzedazOnlineChar + "'");
            listaParam.Add("mag_czas_dostawy=" + _CzasDostawy);
            listaParam.Add("mag_bierzacy_remanent='" + RemanentChar + "'");
            listaParam.Add("mag_glowny_dla_filii='" + EscapeSql(GlownyDlaFilii) + "'");
            listaParam.Add("Filia_id=" + FiliaId);
            listaParam.Add("mag_mag_rozchod_wew='" + RozchodWewChar + "'");
            listaParam.Add("mag_opis='" + EscapeSql(_Opis) + "'");

            ZWMagazyn mg = new ZWMagazyn();
            return mg.ZapiszMagazyn(listaParam);
        }

        /// <summary>
        /// this carries the edited values and MagazynEdytowany the values from before editing, and
        /// each field that differs adds a fragment of the form "column=new where column=old". For
        /// example, CzasDostawy 3 on the old object and 5 on this one yields "mag_czas_dostawy=5
        /// where mag_czas_dostawy=3".
        /// </summary>
        public char AktualizujMagazyn(CLMagazyn MagazynEdytowany)
        {
            List<string> listaParam = new List<string>();
            if (_Aktywny != MagazynEdytowany._Aktywny)
                listaParam.Add("mag_aktywny='" + AktywnyChar + "' where mag_aktywny='" + MagazynEdytowany.AktywnyChar + "'");
            // String fields compare by value with !=, so equal names held in different instances
            // count as unchanged.
            if (_Nazwa != MagazynEdytowany._Nazwa)
                listaParam.Add("mag_nazwa='" + EscapeSql(_Nazwa) + "' where mag_nazwa='" + EscapeSql(MagazynEdytowany._Nazwa) + "'");
            if (_Zakupy != MagazynEdytowany._Zakupy)
                listaParam.Add("mag_zakupy='" + ZakupyChar + "' where mag_zakupy='" + MagazynEdytowany.ZakupyChar + "'");
            if (_Sprzedaz != MagazynEdytowany._Sprzedaz)
                listaParam.Add("mag_sprzedaz='" + SprzedazChar + "' where mag_sprzedaz='" + MagazynEdytowany.SprzedazChar + "'");
            if (_SprzedazOnline != MagazynEdytowany._SprzedazOnline)
                listaParam.Add("mag_sprzedaz_online='" + SprzedazOnlineChar + "' where mag_sprzedaz_online='" + MagazynEdytowany.SprzedazOnlineChar + "'");
            if (_RozchodWew != MagazynEdytowany._RozchodWew)
                listaParam.Add("mag_mag_rozchod_wew='" + RozchodWewChar + "' where mag_mag_rozchod_wew='" + MagazynEdytowany.RozchodWewChar + "'");
            if (_CzasDostawy != MagazynEdytowany._CzasDostawy)
                listaParam.Add("mag_czas_dostawy=" + _CzasDostawy + " where mag_czas_dostawy=" + MagazynEdytowany._CzasDostawy + "");
            if (_Remanent != MagazynEdytowany._Remanent)
                listaParam.Add("mag_bierzacy_remanent='" + RemanentChar + "' where mag_bierzacy_remanent='" + MagazynEdytowany.RemanentChar + "'");
            if (_GlownyDlaFilii != MagazynEdytowany._GlownyDlaFilii)
                listaParam.Add("mag_glowny_dla_filii='" + EscapeSql(_GlownyDlaFilii) + "' where mag_glowny_dla_filii='" + EscapeSql(MagazynEdytowany._GlownyDlaFilii) + "'");
            if (_FilliaId != MagazynEdytowany._FilliaId)
                listaParam.Add("Filia_id=" + _FilliaId + " where Filia_id=" + MagazynEdytowany._FilliaId + "");
            if (_Opis != MagazynEdytowany._Opis)
                listaParam.Add("mag_opis='" + EscapeSql(_Opis) + "' where mag_opis='" + EscapeSql(MagazynEdytowany._Opis) + "'");
            // Nothing changed, so return 'o' and skip the database call entirely.
            if (listaParam.Count == 0)
                return 'o';
            ZWMagazyn mg = new ZWMagazyn();
            // The row is identified by the pre-edit object's number, and NrMagazynu is never
            // compared, so changing it on this object alone adds no fragment.
            return mg.AktualizujMagazyn(listaParam, MagazynEdytowany._NrMagazynu);
        }

        public static void SynchronizujMagazyny(int MagZrodlowy, int MagDocelowy, bool synchronizacjaCen)
        {
        }

        public static DataTable ZwrocMagazynyFilii(int filia_id)
        {
            ZWMagazyn mg = new ZWMagazyn();
            return mg.ZwrocMagazynyFilii(filia_id);
        }

        /// <summary>
        /// Each row of the branch table goes through the DataRow constructor, so the table must
        /// carry every column that constructor reads; an empty table yields an empty list.
        /// </summary>
        public static List<CLMagazyn> ZwrocMagazyny(int filia_id)
        {
            List<CLMagazyn> lista = new List<CLMagazyn>();
            DataTable dt = ZwrocMagazynyFilii(filia_id);

            foreach (DataRow dr in dt.Rows)
            {
                CLMagazyn magazyn = new CLMagazyn(dr);
                lista.Add(magazyn);
            }
            return lista;
        }

        public static List<CLMagazyn> ZwrocMagazynyDlaUzytkownika()
        {
            List<CLMagazyn> lista = new List<CLMagazyn>();
            ZWMagazyn mg = new ZWMagazyn();
            // Filters by the id of User.CurrentUser, so the result depends on who is signed in at
            // the time of the call.
            DataTable dt = mg.ZwrocMagazynyDlaUzytkownika(User.CurrentUser.Uzyt_id);

            foreach (DataRow dr in dt.Rows)
            {
                CLMagazyn magazyn = new CLMagazyn(dr);
                lista.Add(magazyn);
            }
            return lista;
        }
    }
}
