/*
 * Builds one transport-list item from a DataRow whose columns depend on the selectWhen code. 'F',
 * 'C', 'L' and 'K' each read their own set of columns, and any other code leaves every field at
 * its default. The same property can come from different columns: NumerDokSp is read from
 * pwyp_Nr_WZ under 'F' but from pwyp_Dowod under 'C' and 'L'. Where the code checks for null,
 * missing values map to sentinels: -1 for ids, '\0' for status, DateTime.MinValue for the date and
 * 0 for amounts. Korekta is set to 0 in each branch.
 */
using System;
using System.Data;

namespace SelroTro.ObiektyDanych
{
    public class CLListaPrzewozowaPozycjaRynek
    {
        public CLListaPrzewozowaPozycjaRynek( DataRow dr, char selectWhen )
        {
            // 'F' sets neither PozLpId nor Status, so they stay 0 and '\0'. DokspId is read from a
            // column only in this branch.
            if ( selectWhen == 'F' )
            {
                KontId = int.Parse( dr[ "pwyp_dok_Id" ].ToString() );
                Skrot = dr[ "pwyp_Skrot" ].ToString();
                // A null date becomes DateTime.MinValue in every branch, so callers test for that
                // value rather than for null.
                DataWystawienia = dr.IsNull( "pwyp_Data" ) ? DateTime.MinValue : DateTime.Parse( dr[ "pwyp_Data" ].ToString() );

                NumerDokSp = dr[ "pwyp_Nr_WZ" ].ToString();
                SposobPlatnosci = dr[ "pwyp_Sposob_Za" ].ToString();
                DokspId = int.Parse( dr[ "pwyp_Pos_Nru" ].ToString() );
                // NumerWz, DoZaplaty and WydanieId keep their defaults in this branch.
                Korekta = 0;
            }
            else if ( selectWhen == 'C' )
            {
                // A PozLpId of -1 marks a row without pwyp_Id.
                PozLpId = dr.IsNull( "pwyp_Id" ) ? -1 : int.Parse( dr[ "pwyp_Id" ].ToString() );
                Status = dr.IsNull( "pwyp_Stan" ) ? '\0' : char.Parse( dr[ "pwyp_Stan" ].ToString() );
                KontId = int.Parse( dr[ "pwyp_dok_Id" ].ToString() );
                Skrot = dr[ "pwyp_Skrot" ].ToString();
                DataWystawienia = dr.IsNull( "pwyp_Data" ) ? DateTime.MinValue : DateTime.Parse( dr[ "pwyp_Data" ].ToString() );

                NumerWz = dr[ "pwyp_Nr_WZ" ].ToString();
                NumerDokSp = dr[ "pwyp_Dowod" ].ToString();
                SposobPlatnosci = dr[ "pwyp_Sposob_Za" ].ToString();
                // Unlike 'L', this branch does not check pwyp_Val_Do_Zaplaty or pwyp_Nr_Pojazdu
                // for null, so a null in either throws FormatException.
                DoZaplaty = decimal.Parse( dr[ "pwyp_Val_Do_Zaplaty" ].ToString() );

                WydanieId = int.Parse( dr[ "pwyp_Nr_Pojazdu" ].ToString() );
                // DokspId is -1 under 'C' and 'L', while 'K' leaves it at 0.
                DokspId = -1;
                Korekta = 0;
            }
            else if ( selectWhen == 'L' )
            {
                // 'L' requires pwyp_Id to be present, but guards the amount, vehicle, correction
                // and status columns against null.
                PozLpId = int.Parse( dr[ "pwyp_Id" ].ToString() );
                KontId = int.Parse( dr[ "pwyp_dok_Id" ].ToString() );
                Skrot = dr[ "pwyp_Skrot" ].ToString();
                DataWystawienia = dr.IsNull( "pwyp_Data" ) ? DateTime.MinValue : DateTime.Parse( dr[ "pwyp_Data" ].ToString() );

                NumerWz = dr[ "pwyp_Nr_WZ" ].ToString();
                NumerDokSp = dr[ "pwyp_Dowod" ].ToString();
                SposobPlatnosci = dr[ "pwyp_Sposob_Za" ].ToString();
                // decimal.Parse uses the current culture, so the decimal separator in the stored
                // text must match the machine's settings.
                DoZaplaty = dr.IsNull( "pwyp_Val_Do_Zaplaty" ) ? 0 : decimal.Parse( dr[ "pwyp_Val_Do_Zaplaty" ].ToString() );

                WydanieId = dr.IsNull( "pwyp_Nr_Pojazdu" ) ? -1 : int.Parse( dr[ "pwyp_Nr_Pojazdu" ].ToString() );
                // KorygId is filled only in this branch; the others leave it at 0.
                KorygId = dr.IsNull( "pwyp_Korekta") ? -1 : int.Parse( dr[ "pwyp_Korekta" ].ToString() );
                Status = dr.IsNull( "pwyp_Stan" ) ? '\0' : char.Parse( dr[ "pwyp_Stan" ].ToString() );
                DokspId = -1;
                Korekta = 0;
            }
            else if ( selectWhen == 'K' )
            {
                // 'K' reads no payment method, document number or status, so SposobPlatnosci and
                // NumerDokSp stay null and Status stays '\0'.
                PozLpId = int.Parse( dr[ "pwyp_Id" ].ToString() );
                NumerWz = dr[ "pwyp_Nr_WZ" ].ToString();
                Skrot = dr[ "pwyp_Skrot" ].ToString();
                KontId = int.Parse( dr[ "pwyp_dok_Id" ].ToString() );
                WydanieId = dr.IsNull( "pwyp_Nr_Pojazdu" ) ? -1 : int.Parse( dr[ "pwyp_Nr_Pojazdu" ].ToString() );
                DataWystawienia = dr.IsNull( "pwyp_Data" ) ? DateTime.MinValue : DateTime.Parse( dr[ "pwyp_Data" ].ToString() );

                DoZaplaty = dr.IsNull( "pwyp_Val_Do_Zaplaty" ) ? 0 : decimal.Parse( dr[ "pwyp_Val_Do_Zaplaty" ].ToString() );
                // DoZaplatyPrzed is set only here, from korek_Po_Korekcie, and is 0 when that
                // column is null.
                DoZaplatyPrzed = dr.IsNull( "korek_Po_Korekcie" ) ? 0 : decimal.Parse( dr[ "korek_Po_Korekcie" ].ToString() );
                Korekta = 0;
            }
        }

        /// <summary>
        /// Hiding the backing fields from the debugger leaves only the public properties in watch
        /// windows.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
        private int _PozLpId;
        [System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
        private int _KontId;
        [System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
        private string _Skrot;
        [System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
        private DateTime _DataWystawienia;
        [System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
        private string _NumerWz;
        [System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
        private string _NumerDokSp;
        [System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
        private int _DokspId;
        [System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
        private string _SposobPlatnosci;
        [System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
        private decimal _DoZaplaty;
        [System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
        private decimal _DoZaplatyPrzed;
        [System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
        private int _Korekta;
        [System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
        private int _WydanieId;
        [System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
        private int _KorygId;
        [System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
        private char _Status;

        public int PozLpId
        {
            get { return _PozLpId; }
            set { _PozLpId = value; }
        }
        public int KontId
        {
            get { return _KontId; }
            set { _KontId = value; }
        }
        public string Skrot
        {
            get { return _Skrot; }
            set { _Skrot = value; }
        }
        public DateTime DataWystawienia
        {
            get { return _DataWystawienia; }
            set { _DataWystawienia = value; }
        }
        public string NumerWz
        {
            get { return _NumerWz; }
            set { _NumerWz = value; }
        }
        public string NumerDokSp
        {
            get { return _NumerDokSp; }
            set { _NumerDokSp = value; }
        }
        public int DokspId
        {
            get { return _DokspId; }
            set { _DokspId = value; }
        }
        public string SposobPlatnosci
        {
            get { return _SposobPlatnosci; }
            set { _SposobPlatnosci = value; }
        }
        public decimal DoZaplaty
        {
            get { return _DoZaplaty; }
            set { _DoZaplaty = value; }
        }
        public decimal DoZaplatyPrzed
        {
            get { return _DoZaplatyPrzed; }
            set { _DoZaplatyPrzed = value; }
        }
        public int Korekta
        {
            get { return _Korekta; }
            set { _Korekta = value; }
        }
        public int WydanieId
        {
            get { return _WydanieId; }
            set { _WydanieId = value; }
        }
        public int KorygId
        {
            get { return _KorygId; }
            set { _KorygId = value; }
        }
        public char Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
    }
}
