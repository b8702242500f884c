/*
 * Turns one row of a print-log query into a plain object whose properties can also be set freely
 * afterwards. The DataRow constructor reads every column through ToString and then parses it, so
 * the row must carry all the listed columns, and a missing column throws. A null value in any
 * column other than dru_Znacznik becomes an empty string, which int.Parse, char.Parse and
 * DateTime.Parse reject with FormatException. Each property is a plain getter and setter over a
 * private field, with no validation.
 */
using System;
using System.Data;

namespace SelroTro.ObiektyDanych
{
    public class CLKontrolaWydruku
    {
        /// <summary>
        /// Leaves every field at its default: ints 0, chars '\0', strings null and DataWprowadzenia
        /// at DateTime.MinValue. Callers must fill the properties they need themselves.
        /// </summary>
        public CLKontrolaWydruku() { }
        public CLKontrolaWydruku( DataRow dr )
        {
            // int.Parse uses the current culture, so a value such as "12" parses, while "12.0" or
            // an empty string throws.
            DrukId = int.Parse( dr[ "dru_Id" ].ToString() );
            DokId = int.Parse( dr[ "dok_Id" ].ToString() );
            // char.Parse accepts exactly one character: a column value of "A" gives 'A', while ""
            // or "AB" throws FormatException.
            RodzajDokumentu = char.Parse( dr[ "dok_Typ" ].ToString() );
            // String columns are copied through ToString, so a null value arrives as an empty
            // string, not as null.
            PcId = dr[ "dru_PC_Id" ].ToString();
            StanPrzed = char.Parse( dr[ "dru_Stan_Przed" ].ToString() );
            StanPo = char.Parse( dr[ "dru_Stan_Po" ].ToString() );
            UzytId = int.Parse( dr[ "dru_uzyt_id" ].ToString() );
            Uzytkownik = dr[ "dru_Uzytkownik" ].ToString();
            // Parsed with the current thread culture, so the text form of dru_Data must match the
            // machine's regional settings.
            DataWprowadzenia = DateTime.Parse( dr[ "dru_Data" ].ToString() );
            RodzajWydruku = char.Parse( dr[ "dru_RodzajWydruku" ].ToString() );
            Status = char.Parse( dr[ "dru_Status" ].ToString() );
            Opis = dr[ "dru_Opis" ].ToString();
            Priorytet = int.Parse( dr[ "dru_Priorytet" ].ToString() );
            // This is the only column with a null check. A null dru_Znacznik maps to '\0' instead
            // of throwing, so '\0' means no marker was stored.
            Znacznik = dr.IsNull( "dru_Znacznik" ) ? '\0' : char.Parse( dr[ "dru_Znacznik" ].ToString() );
            FiliaId = int.Parse( dr[ "dru_fil_Id" ].ToString() );
            FiliaSkrot = dr[ "dru_fil_Skrot" ].ToString();
            // DrukPdf is filled from the dru_Statut_Drukowania column, not from a column named
            // after the property.
            DrukPdf = dr[ "dru_Statut_Drukowania" ].ToString();

            // Like the other string columns, dru_nazwa_dokumentu is not checked for null and comes
            // through as an empty string when absent.
            NazwaDokumentu = dr[ "dru_nazwa_dokumentu" ].ToString();
        }

        /// <summary>
        /// Hiding the backing fields from the debugger leaves only the public properties in watch
        /// windows, so each value is shown once.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
        private int _DrukId;
        [System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
        private int _DokId;
        [System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
        private char _RodzajDokumentu;
        [System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
        private string _PcId;
        [System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
        private char _StanPrzed;
        [System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
        private char _StanPo;
        [System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
        private int _UzytId;
        [System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
        private string _Uzytkownik;
        [System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
        private DateTime _DataWprowadzenia;
        [System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
        private char _RodzajWydruku;
        [System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
        private char _Status;
        [System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
        private string _Opis;
        [System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
        private int _Priorytet;
        [System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
        private char _Znacznik;
        [System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
        private int _FiliaId;
        [System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
        private string _FiliaSkrot;
        [System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
        private string _DrukPdf;
        [System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
        private string _NazwaDokumentu;
        
        public int DrukId
        {
            get { return _DrukId; }
            set { _DrukId = value; }
        }
        public int DokId
        {
            get { return _DokId; }
            set { _DokId = value; }
        }
        public char RodzajDokumentu
        {
            get { return _RodzajDokumentu; }
            set { _RodzajDokumentu = value; }
        }
        public string PcId
        {
            get { return _PcId; }
            set { _PcId = value; }
        }
        public char StanPrzed
        {
            get { return _StanPrzed; }
            set { _StanPrzed = value; }
        }
        public char StanPo
        {
            get { return _StanPo; }
            set { _StanPo = value; }
        }
        public int UzytId
        {
            get { return _UzytId; }
            set { _UzytId = value; }
        }
        public string Uzytkownik
        {
            get { return _Uzytkownik; }
            set { _Uzytkownik = value; }
        }
        public DateTime DataWprowadzenia
        {
            get { return _DataWprowadzenia; }
            set { _DataWprowadzenia = value; }
        }
        public char RodzajWydruku
        {
            get { return _RodzajWydruku; }
            set { _RodzajWydruku = value; }
        }
        public char Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
        public string Opis
        {
            get { return _Opis; }
            set { _Opis = value; }
        }
        public int Priorytet
        {
            get { return _Priorytet; }
            set { _Priorytet = value; }
        }
        /// <summary>
        /// Holds '\0' when the row had no dru_Znacznik value.
        /// </summary>
        public char Znacznik
        {
            get { return _Znacznik; }
            set { _Znacznik = value; }
        }
        public int FiliaId
        {
            get { return _FiliaId; }
            set { _FiliaId = value; }
        }
        public string FiliaSkrot
        {
            get { return _FiliaSkrot; }
            set { _FiliaSkrot = value; }
        }
        public string DrukPdf
        {
            get { return _DrukPdf; }
            set { _DrukPdf = value; }
        }
        public string NazwaDokumentu
        {
            get { return _NazwaDokumentu; }
            set { _NazwaDokumentu = value; }
        }
    }
}
