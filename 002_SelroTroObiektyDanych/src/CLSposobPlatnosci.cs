/*
 * Turns one DataRow into a typed record. Two columns are parsed to int, one is kept as text, and
 * each of the rest is cut down to a single char. The object only holds values: every property has
 * a plain getter and setter, and nothing here reads the row again or writes changes back.
 */
using System.Data;

namespace SelroTro.ObiektyDanych
{
    public class CLSposobPlatnosci
    {
        int _nrSposobu;
        string _nazwa;
        char _karta_platnicza;
        char _gotowka;
        int _odroczenie;
        char _ak_kasy;
        char _odblokowanyGotowka;
        char _faktura;
        char _paragon;
        char _Rozliczenia;
        char _WydrukEko;
        char _Zadluzajacy;
        char _KorektaFA;
        char _KorektaPG;

        /// <summary>
        /// Every column named here must exist in the row's table, or the indexer throws
        /// ArgumentException. ALPH and ILOSC_DNI_DO_ROZLICZENIA go through int.Parse, so DBNull
        /// (which ToString turns into an empty string) or non-numeric text throws FormatException.
        /// The char fields take element [0], so an empty value throws IndexOutOfRangeException, and
        /// a longer value keeps only its first char: "TN" gives 'T'.
        /// </summary>
        public CLSposobPlatnosci(DataRow dr)
        {
            this._nrSposobu = int.Parse(dr["ALPH"].ToString());
            this._nazwa = dr["SYMBOL"].ToString();
            this._gotowka = dr["GOTOWKA_1"].ToString()[0];
            this._odroczenie = int.Parse(dr["ILOSC_DNI_DO_ROZLICZENIA"].ToString());
            // Unlike the neighbouring [0] reads, char.Parse accepts only a one-char string: "T"
            // gives 'T', while "TN" or an empty value throws FormatException.
            this._ak_kasy = char.Parse(dr["AKTUALIZACJA_KASY"].ToString());
            // KartaPlatnicza is filled from the WYCOFANA column. On the next line,
            // OdblokowanyGotowka takes the BLOKADA_GOTOWKI char as it is.
            this._karta_platnicza = dr["WYCOFANA"].ToString()[0];
            this._odblokowanyGotowka = dr["BLOKADA_GOTOWKI"].ToString()[0];
            this._faktura = dr["FAKTURA"].ToString()[0];
            this._paragon = dr["PARAGON"].ToString()[0];
            this._Rozliczenia = dr["WYMAGANE_ROZLICZANIE"].ToString()[0];
            this._WydrukEko = dr["WYDRUK_ECO"].ToString()[0];
            this._Zadluzajacy = dr["ZADLUZAJACA"].ToString()[0];
            this._KorektaFA = dr["KOREKTA_FA"].ToString()[0];
            this._KorektaPG = dr["KOREKTA_PG"].ToString()[0];
        }

        public int NrSposobuPlatnosci
        {
            get { return _nrSposobu; }
            set { _nrSposobu = value; }
        }

        public string Nazwa
        {
            get { return _nazwa; }
            set { _nazwa = value; }
        }

        public char KartaPlatnicza
        {
            get { return _karta_platnicza; }
            set { _karta_platnicza= value; }
        }

        public char Gotowka
        {
            get { return _gotowka; }
            set { _gotowka = value; }
        }

        public int Odroczenie
        {
            get { return _odroczenie; }
            set { _odroczenie = value; }
        }

        public char AktualizacjaKasy
        {
            get { return _ak_kasy; }
            set { _ak_kasy = value; }
        }

        public char OdblokowanyGotowka
        {
            get { return _odblokowanyGotowka; }
            set { _odblokowanyGotowka = value; }
        }

        public char Faktura
        {
            get { return _faktura; }
            set { _faktura = value; }
        }

        public char Paragon
        {
            get { return _paragon; }
            set { _paragon = value; }
        }

        public char Rozliczenia
        {
            get { return _Rozliczenia; }
            set { _Rozliczenia = value; }
        }

        public char WydrukEko
        {
            get { return _WydrukEko; }
            set { _WydrukEko = value; }
        }

        public char Zadluzajacy
        {
            get { return _Zadluzajacy; }
            set { _Zadluzajacy = value; }
        }

        public char KorektaFA
        {
            get { return _KorektaFA; }
            set { _KorektaFA = value; }
        }

        public char KorektaPG
        {
            get { return _KorektaPG; }
            set { _KorektaPG = value; }
        }

    }
}
