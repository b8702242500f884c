using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Settlement row for a receivable or payable document, with the contractor's details, amounts
    /// in document currency and in PLN, the paid flag and an optional list of payments.
    /// </summary>
    public class CLRozliczenia
    {
        private int RozId;
        private int DokspId;
        private string numerDok;
        private string faktDostawcy;
        private DateTime dataWystawienia;

        private int KontrId;
        private string skrot;
        private string KontoFk;
        private string nip;
        private DateTime terminPlatnosci;
        private bool splacona;
        private char splaconaChar;
        private bool import;
        private char importChar;
        private string uwagi;
        private decimal wartosc;
        private char typ;
        private DateTime dataSplaty;
        private decimal splKwota;
        private List<CLSplata> listaSplat;
        private string rodzaj_Dok = string.Empty;

       
        private int filia_id;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string numerPrzewozowy;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int nrSposobuPlatnosci;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal wartoscPLN;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal spKwotaPLN;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool spCzesciowa = false;

        public enum KolumnyRozliczenia { NrDokumentu, NumerPrzewozowy, Id, NrFaktury, SkrotKontr, Nip, KontoFk, 
                                         BruttoPLN, DataWystawienia, TerminPlatnosci, Zwloka, Wplacono, Zaleglosc, 
                                         DataSpalaty, SposobPlatnosci, Import, Filia, Uwagi, Uzytkownik };
        public enum RodzajRozliczenia { WIERZYTELNOSC, ZOBOWIAZANIE, POLCARD, KAUCJA, FPOBRANIE};
        public enum RodzajSplaty { GOTOWKA, PRZELEW, POLCARD };
        public enum KolumnyRozliczeniaSplata { NrDokumentu, NrFaktury, TerminPlatnosci, Brutto, Wplacono, Zaleglosc, DoSplaty, Pozostalo };

        public CLRozliczenia() { }

        /// <summary>
        /// Builds a deposit entry for the given contractor. No document id is set and the number is
        /// the fixed text "Kaucja". Only the amount is set, so WartoscPLN stays zero.
        /// </summary>
        public CLRozliczenia(CLKontrahent _kontr, decimal _wartosc)
        {
            // Zero document id: the entry is not tied to any sales document.
            this.Doksp_id = 0;
            this.Kontr_id = _kontr.Kontr_id;
            this.Skrot = _kontr.Skrot;
            this.Konto_FK = _kontr.Konto_fk;
            this.Nip = _kontr.Fiks;

            this.NumerDok = "Kaucja";
            this.Wartosc = _wartosc;
        }

        /// <summary>
        /// Parses one delimited row. At least 25 fields are expected (indexes 0 to 24), otherwise
        /// an IndexOutOfRangeException is thrown. Fields 0, 4, 5, 6, 16, 20 and 22 use Parse and
        /// throw on bad input. Fields 1, 3, 7, 8 and 17 use TryParse and fall back to 0 or
        /// DateTime.MinValue.
        /// </summary>
        public CLRozliczenia(string[] dane)
        {
            System.Globalization.NumberFormatInfo nfi = null;
            System.Globalization.CultureInfo cultureInfo = System.Globalization.CultureInfo.InstalledUICulture;
            // The culture's format is cloned because NumberFormat on an installed culture is
            // read-only, and the separator has to be changed.
            nfi = (System.Globalization.NumberFormatInfo)cultureInfo.NumberFormat.Clone();
            // Commas are replaced with dots before parsing, so "1234,56" and "1234.56" both give
            // 1234.56 whatever the machine's culture. A thousands separator in the data would make
            // parsing fail.
            nfi.NumberDecimalSeparator = ".";

            this.Wierz_id = int.Parse(dane[0]);
            this.Doksp_id = 0;
            int.TryParse(dane[1], out this.DokspId);
            this.Rodzaj_Dok = dane[19];

            int.TryParse(dane[17], out this.KontrId);
            this.NumerDok = dane[2];
            this.FaktDostawcy = dane[18];
            this.Skrot = dane[13];
            this.Konto_FK = dane[14];
            this.Nip = dane[15];
            // An unparsable date leaves DateTime.MinValue. DataSplaty then reports MaxValue in
            // place of it.
            DateTime.TryParse(dane[3], out this.terminPlatnosci);
            DateTime.TryParse(dane[7], out this.dataSplaty);
            DateTime.TryParse(dane[8], out this.dataWystawienia);
            // Only 'T' counts as paid. 'C' (partial) gives Splacona false but sets SplataCzesciowa
            // below. Char.Parse throws unless the field is exactly one character.
            this.Splacona = (Char.Parse(dane[4]) == 'T' ? true : false);
            this.Import = (Char.Parse(dane[5]) == 'T' ? true : false);
            // Tabs arrive encoded as the entity "&#9;". Newlines are flattened to spaces so the
            // remark stays on one line.
            this.Uwagi = dane[10].Replace("&#9;", "\t").Replace('\n', ' ');
            // An empty amount field leaves the value at zero instead of throwing. Fields 16 and 22
            // have no such guard.
            if(dane[11] != String.Empty)
                this.WartoscPLN = decimal.Parse(dane[11].Replace(',', '.'), nfi);
            if (dane[12] != String.Empty)
                this.Wartosc = decimal.Parse(dane[12].Replace(',', '.'), nfi);
            this.Typ = char.Parse(dane[6]);
            this.Splacona_kwota = decimal.Parse(dane[16].Replace(',', '.'), nfi);
            this.Splacona_kwotaPLN = decimal.Parse(dane[22].Replace(',', '.'), nfi);
                   
            // A payment list is created only for partial payments, or for fully paid rows with a
            // payment date after the fixed cutoff. Everywhere else ListaSplat stays null, and
            // callers have to check for that before use.
            if(dane[4] == "C" || (dane[4] == "T" && this.dataSplaty.Date > new DateTime(2012, 2, 13)))
                this.ListaSplat = new List<CLSplata>();
            
            if (dane[4] == "C")
                this.SplataCzesciowa = true;
            else
                this.SplataCzesciowa = false;
          
            
            // Parse throws on an empty branch id, unlike the payment method field just below,
            // where empty gives 0.
            this.Filia_id = int.Parse(dane[20]);
            this.NumerPrzewozowy = dane[23];
            this.NrSposobuPlatnosci = string.IsNullOrEmpty(dane[24]) ? 0 : Convert.ToInt32(dane[24]);

            // A 'Z' type row with no document number is labelled "Nadpłata" so the grid shows
            // something readable. This check must run after NumerDok is assigned.
            if (this.Typ == 'Z' && this.NumerDok == String.Empty)
                this.NumerDok = "Nadpłata";
        }

        /// <summary>
        /// Pobiera lub ustawia wartość właściwości Numer Przewozowy.
        /// </summary>
        public string NumerPrzewozowy
        {
            get { return this.numerPrzewozowy; }
            set { this.numerPrzewozowy = value; }
        }
        /// <summary>
        /// Pobiera lub ustawia wartość właściwości NrSposobuPlatnosci.
        /// </summary>
        public int NrSposobuPlatnosci
        {
            get { return this.nrSposobuPlatnosci; }
            set { this.nrSposobuPlatnosci = value; }
        }
        /// <summary>
        /// Pobiera lub ustawia wartość właściwości RozliczeniaId
        /// </summary>
        public int Wierz_id
        {
            get { return RozId; }
            set { RozId = value; }
        }
        /// <summary>
        /// Pobiera lub ustawia wartość właściwości doskp_id
        /// </summary>
        public int Doksp_id
        {
            get { return DokspId; }
            set { DokspId = value; }
        }
        /// <summary>
        /// Pobiera lub ustawia wartość właściwości NumerDok
        /// </summary>
        public string NumerDok
        {
            get { return numerDok; }
            set { numerDok = value; }
        }
        /// <summary>
        /// Pobiera lub ustawia wartość właściwości faktDostawcy
        /// </summary>
        public string FaktDostawcy
        {
            get { return faktDostawcy; }
            set { faktDostawcy = value; }
        }
        /// <summary>
        /// Pobiera lub ustawia wartość właściwości DataWystawienia
        /// </summary>
        public DateTime DataWystawienia
        {
            get { return dataWystawienia; }
            set { dataWystawienia = value; }
        }
        /// <summary>
        /// Pobiera lub ustawia wartość właściwości KontrId
        /// </summary>
        public int Kontr_id
        {
            get { return KontrId; }
            set { KontrId = value; }
        }
        /// <summary>
        /// Pobiera lub ustawia wartość właściwości Sktot
        /// </summary>
        public string Skrot
        {
            get { return skrot; }
            set { skrot = value; }
        }
        /// <summary>
        /// Pobiera lub ustawia wartość właściwości KontoFK
        /// </summary>
        public string Konto_FK
        {
            get { return KontoFk; }
            set { KontoFk = value; }
        }
        /// <summary>
        /// Pobiera lub ustawia wartość właściwości NIP
        /// </summary>
        public string Nip
        {
            get { return nip; }
            set { nip = value; }
        }
        /// <summary>
        /// Pobiera lub ustawia wartość właściwości TerminPlatnosci
        /// </summary>
        public DateTime TerminPlatnosci
        {
            get { return terminPlatnosci; }
            set { terminPlatnosci = value; }
        }
        /// <summary>
        /// Pobiera lub ustawia wartość właściwości Splacona
        /// </summary>
        public bool Splacona
        {
            get { return splacona; }
            set { splacona = value; }
        }
        /// <summary>
        /// Pobiera wartość właściwości SpalconaChar
        /// </summary>
        public char SplaconaChar
        {
            // The char form written back to storage is 'T' or 'N'. This loses the partial 'C'
            // state, which is kept only in SplataCzesciowa.
            get { return splacona == true ? 'T' : 'N'; }
        }
        /// <summary>
        /// Pobiera lub ustawia wartość właściwości Import
        /// </summary>
        public bool Import
        {
            get { return import; }
            set { import = value; }
        }
        /// <summary>
        /// Pobiera wartość właściwości ImportChar
        /// </summary>
        public char ImportChar
        {
            get { return import == true ? 'T' : 'N'; }
        }
        /// <summary>
        /// Pobiera lub ustawia wartość właściwości Uwagi
        /// </summary>
        public string Uwagi
        {
            get { return uwagi; }
            set { uwagi = value; }
        }
        /// <summary>
        /// Pobiera lub ustawia wartość właściwości Wartosc
        /// </summary>
        public Decimal Wartosc
        {
            get { return wartosc; }
            set { wartosc = value; }
        }
        /// <summary>
        /// Pobiera lub ustawia wartość właściwości typ
        /// </summary>
        public char Typ
        {
            get { return typ; }
            set { typ = value; }
        }
        /// <summary>
        /// Pobiera lub ustawia wartość właściwości DataSplaty
        /// </summary>
        public DateTime DataSplaty
        {
            // An unset or unparsed date is reported as MaxValue. Unpaid rows then sort after paid
            // ones and never look overdue by date.
            get { return dataSplaty == DateTime.MinValue ? DateTime.MaxValue : dataSplaty; }
            set { dataSplaty = value; }
        }
        /// <summary>
        /// Pobiera lub ustawia wartość właściwości SplKwota
        /// </summary>
        public Decimal Splacona_kwota
        {
            get { return splKwota; }
            set { splKwota = value; }
        }
        /// <summary>
        /// Pobiera lub ustawia wartość właściwości listaSplat
        /// </summary>
        public List<CLSplata> ListaSplat
        {
            get { return listaSplat; }
            set { listaSplat = value; }
        }
        /// <summary>
        /// Pobiera lub ustawia wartość właściwości RodzajDok
        /// </summary>
        public string Rodzaj_Dok
        {
            get { return rodzaj_Dok; }
            set { rodzaj_Dok = value; }
        }
        /// <summary>
        /// Pobiera lub ustawia wartość właściwości Filia_Id
        /// </summary>
        public int Filia_id
        {
            get { return filia_id; }
            set { filia_id = value; }
        }
        /// <summary>
        /// Pobiera lub ustawia wartość właściwości WartoscPLN
        /// </summary>
        public decimal WartoscPLN
        {
            get { return wartoscPLN; }
            set { wartoscPLN = value; }
        }
        /// <summary>
        /// Pobiera lub ustawia wartość właściwości SplaconaKwotaPLN
        /// </summary>
        public decimal Splacona_kwotaPLN
        {
            get { return spKwotaPLN; }
            set { spKwotaPLN = value; }
        }
        /// <summary>
        /// Pobiera wartość właściwości Kurs
        /// </summary>
        public decimal Kurs
        {
            // Exchange rate rounded to 4 places, away from zero. Example: 4321.00 PLN / 1000.00
            // gives 4.3210. A Wartosc of zero (such as a fresh deposit) gives 0.
            get { return Wartosc == 0 ? 0 : Math.Round(WartoscPLN / Wartosc, 4, MidpointRounding.AwayFromZero); }
        }
        /// <summary>
        /// Pobiera lub ustawia wartość właściwości SplataCzesciowa
        /// </summary>
        public bool SplataCzesciowa
        {
            get { return spCzesciowa; }
            set { spCzesciowa = value; }
        }


        /// <summary>
        /// Fukncja wczytuje dane
        /// </summary>
        /// <param name="dok_id">int id dokumentu</param>
        /// <returns>tablica wierszy rozliczeń</returns>
        public static string[] WczytajWierzytelnosci(int dok_id, string poleSort, string wart_sort, bool dol_gora, Char typ, int ile, int kontr_id, char splacona, bool przeterminowane, int[] filia_id, bool splacone_czesciowe, int sposob_plat, bool ostatnia, string filtr)
        {

            Zwrotnica.ZWWierzytelnosc wierzytelnosc = new Zwrotnica.ZWWierzytelnosc();
            string[] rozliczenia = wierzytelnosc.ZwrocWierzytelnosciStrona(dok_id, poleSort, wart_sort, dol_gora, typ, ile, kontr_id, splacona, przeterminowane, filia_id, splacone_czesciowe, sposob_plat, ostatnia, filtr);
            return rozliczenia;
        }

        /// <summary>
        /// Funkcja zwraca wartość nadpłaty dla kontrahenta
        /// </summary>
        public static decimal ZwrocNadplateKontrahenta(int KontrId)
        {
            Zwrotnica.ZWWierzytelnosc wierzytelnosc = new Zwrotnica.ZWWierzytelnosc();
            decimal kwota = wierzytelnosc.ZwrocNadplateKontrahenta(KontrId);
            return kwota;
        }
        /// <summary>
        /// Funkcja aktualizuje wartość nadpłaty dla kontrahenta
        /// </summary>
        public static void AktualizujNadplateKontr(int KontrId, decimal nadplata, Char typ)
        {
            Zwrotnica.ZWWierzytelnosc wierzytelnsoc = new Zwrotnica.ZWWierzytelnosc();
            // The typ argument is ignored, and 'N' is always passed on.
            wierzytelnsoc.AktualizujNadplateKontrahenta(KontrId, nadplata, 'N');
        }
        /// <summary>
        /// Procedura zapisuje nadpłatę dla kontrahenta
        /// </summary>
        public void ZapiszNadplateKontrahenta()
        {
            Zwrotnica.ZWWierzytelnosc wierzytelnosc = new Zwrotnica.ZWWierzytelnosc();
            
            // Saves this object's Kontr_id and Wartosc as the contractor's overpayment.
            wierzytelnosc.ZapiszNadplateKontrahenta(Kontr_id, Wartosc);
        }

        /// <summary>
        /// Procedura która wczytuje listę splat dla rozliczenia (faktury)
        /// </summary>
        public void WczytajSplaty()
        {
            // Replaces any existing list, including the empty list the row constructor may have
            // created.
            this.listaSplat = CLSplata.ZwrocListeSplat(RozId);
        }
        public static CLRozliczenia ZwrocRozlicznieNumerRok(string numer, Char splacone, int kontr_id, int rok, int sposob_plat)
        {
            // Always returns null.
            return null;
        }
        /// <summary>
        /// Zapisuje numer przewozowy dla rozliczenia
        /// </summary>
        public static bool ZapiszNumerPrzewozowy(int[] lista_wierz, string numer)
        {
            Zwrotnica.ZWWierzytelnosc wierzytelnosc = new Zwrotnica.ZWWierzytelnosc();
            bool udany = wierzytelnosc.ZapiszNumerPrzewozowy(lista_wierz, numer);
            return udany;
        }
    }
}
