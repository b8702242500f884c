using System;

namespace SelroTro.ObiektyDanych
{
    public class CLTaxFreePozycja
    {

        int _poz_id;
        int _tf_poz_id;
        string _sym_stat_towaru;
        string _nazwa;
        int _lp;
        string _jm;
        decimal _ilosc;
        decimal _cenaNetto;
        decimal _wartoscNetto;
        int _proc_Vat;
        decimal _wartosc_Vat;
        decimal _wartoscBrutto;
        bool _skasowana;


        /// <summary>
        /// Expects at least 12 '|'-separated fields: source line id, name, statistic symbol, unit,
        /// quantity, net price, net value, VAT rate, VAT value, gross value, deleted flag and
        /// TaxFree line id.
        /// </summary>
        public CLTaxFreePozycja(string pozycja, int ilp)
        {
            string[] splitPoz = pozycja.Split('|');

            this._poz_id = Convert.ToInt32(splitPoz[0]);
            this._nazwa = splitPoz[1];
            this._sym_stat_towaru = splitPoz[2];
            this._jm = splitPoz[3];
            // Convert.ToDecimal follows the current culture, so the decimal separator in the text
            // has to match it.
            this._ilosc = Convert.ToDecimal(splitPoz[4]);
            this._cenaNetto = Convert.ToDecimal(splitPoz[5]);
            this._wartoscNetto = Convert.ToDecimal(splitPoz[6]);
            // The VAT rate is parsed as decimal and cast to int, so "23.00" becomes 23 and any
            // fraction is dropped.
            this._proc_Vat = (int)Convert.ToDecimal(splitPoz[7]);
            this._wartosc_Vat = Convert.ToDecimal(splitPoz[8]);
            this._wartoscBrutto = Convert.ToDecimal(splitPoz[9]);
            // Only the text "1" marks the line deleted; any other value, including "true", counts
            // as not deleted.
            this._skasowana = splitPoz[10] == "1";
            this._tf_poz_id = Convert.ToInt32(splitPoz[11]);
            // lp comes from the caller as the line number and is not part of the text.
            this._lp = ilp;
        }

        /// <summary>
        /// ID pozycji z bazy danych TaxFree
        /// </summary>
        public int Tf_poz_id
        {
            get { return _tf_poz_id; }
        }
        
        /// <summary>
        /// Czy pozycja jest skasowana
        /// </summary>
        public bool Skasowana
        {
            get { return _skasowana; }
            set { _skasowana = value; }
        }

        /// <summary>
        /// Symbol statystyki towaru
        /// </summary>
        public string Sym_stat_towaru
        {
            get { return _sym_stat_towaru; }
        }

        /// <summary>
        /// ID pozycji dokuemntu źródłowego
        /// </summary>
        public int Poz_id
        {
            get { return _poz_id; }
        }

        /// <summary>
        /// Nazwa towaru
        /// </summary>
        public string Nazwa
        {
            get { return _nazwa; }
        }

        /// <summary>
        /// Numer pozycji
        /// </summary>
        public int Lp
        {
            get { return _lp; }
            set { _lp= value; }
        }

        /// <summary>
        /// Jednostka miary
        /// </summary>
        public string Jm
        {
            get { return _jm; }
        }

        /// <summary>
        /// Ilość towaru sprzedanego
        /// </summary>
        public decimal Ilosc
        {
            get { return _ilosc; }
        }

        /// <summary>
        /// Cena netto towaru
        /// </summary>
        public decimal CenaNetto
        {
            get { return _cenaNetto; }
        }

        /// <summary>
        /// Wartość netto pozycji dokumentu
        /// </summary>
        public decimal WartoscNetto
        {
            get { return _wartoscNetto; }
        }

        /// <summary>
        /// Procent Vatu
        /// </summary>
        public decimal ProcentVat
        {
            get { return _proc_Vat; }
        }

        /// <summary>
        /// Wartość Vatu z danej pozycji
        /// </summary>
        public decimal WartoscVat
        {
            get { return _wartosc_Vat; }
        }

        /// <summary>
        /// Wartość pozycji dokumentu (brutto)
        /// </summary>
        public decimal WartoscBrutto
        {
            get { return _wartoscBrutto; }
        }
    }
}
