/*
 * Maps one DataRow from a transport-list query into a plain object whose properties mirror the
 * row's columns. All parsing happens once, in the constructor, which reads each column through
 * ToString and then Int32, Char, Decimal or DateTime Parse, so values are taken as formatted text
 * rather than as typed values. Three nullable columns get sentinel values instead of failing, and
 * every other column must be present and parseable or construction throws. After that the object
 * keeps no link to the row, and the setters change only this copy.
 */
using System;
using System.Data;
using SelroTro.ObiektyDanych;
using System.Diagnostics;

namespace SelroTro.ObiektyDanych
{
    public class CLListaPrzewozowaRynek
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _DokLpId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Numer;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Trasa;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _TrasaId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime _DataUtworzenia;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Uzytkownik;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _FiliaId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _UzytId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private char _Rodzaj;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private char _Znacznik;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Uwagi;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal _Wartosc;

        /// <summary>
        /// The row must contain every column named below, or indexing throws ArgumentException. A
        /// DBNull in a numeric or char column read without an IsNull check becomes an empty string,
        /// which Int32.Parse and Char.Parse reject with FormatException.
        /// </summary>
        public CLListaPrzewozowaRynek(DataRow dr)
        {
            DokLpId = Int32.Parse(dr["DokLp_id"].ToString());
            TrasaId = Int32.Parse(dr["Trasa_id"].ToString());
            Numer = dr["Numer"].ToString();
            // A null creation date becomes DateTime.MinValue, so callers test for that value
            // rather than for null; the text is parsed with the current culture.
            DataUtworzenia = dr.IsNull("DataUtworzenia") ? DateTime.MinValue : DateTime.Parse(dr["DataUtworzenia"].ToString());
            Trasa = dr["Trasa"].ToString();
            Uzytkownik = dr["Uzyt_Nazwisko"].ToString();
            FiliaId = Int32.Parse(dr["Filia_Id"].ToString());
            UzytId = Int32.Parse(dr["Uzyt_ID"].ToString());
            // Char.Parse needs exactly one character, so an empty or longer value throws.
            Rodzaj = Char.Parse(dr["Rodzaj"].ToString());
            // A null marker is stored as '\0'.
            Znacznik = dr.IsNull("Znacznik") ? '\0' : Char.Parse(dr["Znacznik"].ToString());
            Uwagi = dr["Uwagi"].ToString();
            // A null value is stored as -1, because the decimal field cannot hold null.
            Wartosc = dr.IsNull("Wartosc") ? -1 : Decimal.Parse(dr["Wartosc"].ToString());
        }

        public int DokLpId
        {
            get { return _DokLpId; }
            set { _DokLpId = value; }
        }

        public string Numer
        {
            get { return _Numer; }
            set { _Numer = value; }
        }

        public string Trasa
        {
            get { return _Trasa; }
            set { _Trasa = value; }
        }

        public int TrasaId
        {
            get { return _TrasaId; }
            set { _TrasaId = value; }
        }

        public DateTime DataUtworzenia
        {
            get { return _DataUtworzenia; }
            set { _DataUtworzenia = value; }
        }

        public string Uzytkownik
        {
            get { return _Uzytkownik; }
            set { _Uzytkownik = value; }
        }

        public int FiliaId
        {
            get { return _FiliaId; }
            set { _FiliaId = value; }
        }

        public int UzytId
        {
            get { return _UzytId; }
            set { _UzytId = value; }
        }

        public char Rodzaj
        {
            get { return _Rodzaj; }
            set { _Rodzaj = value; }
        }

        public char Znacznik
        {
            get { return _Znacznik; }
            set { _Znacznik = value; }
        }

        public string Uwagi
        {
            get { return _Uwagi; }
            set { _Uwagi = value; }
        }

        public decimal Wartosc
        {
            get { return _Wartosc; }
            set { _Wartosc = value; }
        }
    }
}
