using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using SelroTro.ObiektyDanych;
using SelroTro.Ogolne;
using System.Diagnostics;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Obiekt przechowujący informacje nt. Not Kaucyjnych
    /// </summary>
    public class CLNotaKaucyjna
    {
        private char _Rodzaj;
        private int _NotaId;
        private string _Numer;
        private string _NumerDok;
        private string _Kontrahent;
        private decimal _Wartosc;
        private DateTime _DataWystawienia;
        private int _NrSposobuPlatnosci;
        private DateTime _TerminPlatnosci;
        private char _StanWydrukowania;
        private char _Status;
        private int _KontrId = 0;
        private char _RodzajDok; // Typ dokumentu, faktura lub czynnościowy
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _NumerNotyDostawcy = null;

        /// <summary>
        /// Every column read here except mag_id must be non-null. Rodzaj, CzyWydrukowanoNK, Status
        /// and WerStat keep only their first character, and an empty value throws
        /// IndexOutOfRangeException.
        /// </summary>
        public CLNotaKaucyjna(DataRow dr)
        {
            _NotaId = Int32.Parse(dr["NotKau_id"].ToString());
            // Only the first character is kept, and a longer value is cut without error.
            _Rodzaj = dr["Rodzaj"].ToString()[0];
            _Numer = dr["Numer"].ToString();
            _NumerDok = dr["NumerDok"].ToString();
            _Kontrahent = dr["KONTR_NAZWA"].ToString();
            // Decimal.Parse uses the current culture, the same one ToString used for a decimal
            // column.
            _Wartosc = Decimal.Parse(dr["Wartosc"].ToString());
            // If the column holds a DateTime, going through its text form drops fractional
            // seconds. The same applies to TerminPlatnosci.
            _DataWystawienia = DateTime.Parse(dr["DataWystawienia"].ToString());
            // Unlike the TryParse below, Int32.Parse throws on a null or non-numeric value.
            _NrSposobuPlatnosci = Int32.Parse(dr["NrSposobuPlatnosci"].ToString());
            _TerminPlatnosci = DateTime.Parse(dr["TerminPlatnosci"].ToString());
            _StanWydrukowania = dr["CzyWydrukowanoNK"].ToString()[0];
            _Status = dr["Status"].ToString()[0];
            // KontrId is read from the mag_id column. TryParse leaves it at 0 when the value is
            // null or not a number, and no error is raised.
            Int32.TryParse(dr["mag_id"].ToString(), out _KontrId);
            _RodzajDok = dr["WerStat"].ToString()[0];
            // A null column yields an empty string here rather than null.
            NumerNotyDostawcy = dr["NumerNotyDostawcy"].ToString();
        }

        /// <summary>
        /// Używane przy wystawianiu noty kaucyjnej. Czy wykupowana czy zwracana
        /// </summary>
        public char Rodzaj
        {
            get { return _Rodzaj; }
            set { _Rodzaj = value; }
        }

        /// <summary>
        /// Numer noty nadany przez bazę danych
        /// </summary>
        public int NotaId
        {
            get { return _NotaId; }
            set { _NotaId = value; }
        }

        /// <summary>
        /// Kolumna
        /// </summary>
        public string Numer
        {
            get { return _Numer; }
            set { _Numer = value; }
        }

        /// <summary>
        /// Numer Dokumentu na podstawie którego wykupione opakowania
        /// </summary>
        public string NumerDok
        {
            get { return _NumerDok; }
            set { _NumerDok = value; }
        }

        /// <summary>
        /// Kolumna, przypisana wartość kontrahent
        /// </summary>
        public string Kontrahent
        {
            get { return _Kontrahent; }
            set { _Kontrahent = value; }
        }

        /// <summary>
        /// Kolumna
        /// </summary>
        public decimal Wartosc
        {
            get { return _Wartosc; }
            set { _Wartosc = value; }
        }

        /// <summary>
        /// Kolumna
        /// </summary>
        public DateTime DataWystawienia
        {
            get { return _DataWystawienia; }
            set { _DataWystawienia = value; }
        }

        /// <summary>
        /// Id sposobu płatnosci
        /// </summary>
        public int NrSposobuPlatnosci
        {
            get { return _NrSposobuPlatnosci; }
            set { _NrSposobuPlatnosci = value; }
        }

        /// <summary>
        /// Kolumna
        /// </summary>
        public DateTime TerminPlatnosci
        {
            get { return _TerminPlatnosci; }
            set { _TerminPlatnosci = value; }
        }

        /// <summary>
        /// Czy nota została wcześniej wydrukowana.
        /// </summary>
        public char StanWydrukowania
        {
            get { return _StanWydrukowania; }
            set { _StanWydrukowania = value; }
        }

        /// <summary>
        /// Status dokumentu, wystawiony/anulowany
        /// </summary>
        public char Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        /// <summary>
        /// Wykorzystywane przy zwracaniu opakowań. KontrId odpowiednika noty kaucyjnej z bazy danych MOTODB
        /// </summary>
        public int KontrId
        {
            get { return _KontrId; }
            set { _KontrId = value; }
        }

        /// <summary>
        /// Przy wykupywaniu opakoawń, aby znać dane dokumentu dostawczego informacja nt. typu dokumentu
        /// </summary>
        public char RodzajDok
        {
            get { return _RodzajDok; }
            set { _RodzajDok = value; }
        }

        public string NumerNotyDostawcy
        {
            get { return _NumerNotyDostawcy; }
            set { _NumerNotyDostawcy = value; }
        }
    }
}
