/*
 * Models one exported document line from its price, quantity, VAT rate text and exchange rate. Net
 * and VAT are computed on each read, rounded to two places with midpoints away from zero. The
 * gross value adds them through the virtual getters, so a subclass that negates Netto and Vat also
 * negates Wartosc. The PLN amounts and the rate are plain settable values that callers fill in;
 * nothing here derives them.
 */
using System;

namespace SelroTro.ObiektyDanych
{
    public class CLEksportDokumentPozycja
    {
        protected decimal _cena;
        protected decimal _ilosc;
        protected string _stawka;
        protected decimal _stawkaWartosc;
        protected decimal _wartoscBruttoPLN;
        protected decimal _nettoPLN;
        protected decimal _kurs;
        protected decimal _vatPLN;

        public CLEksportDokumentPozycja(decimal cena, decimal ilosc, string stawka, decimal kurs)
        {
            _cena = cena;
            _ilosc = ilosc;
            _stawka = stawka;
            _kurs = kurs;
            try
            {
                // The rate text is read as a percent in the current culture, so "23" gives 0.23.
                // If parsing fails, the rate stays 0 and the line carries no VAT.
                _stawkaWartosc = Convert.ToDecimal((stawka)) / 100;
            }
            catch
            {
                _stawkaWartosc = 0;
            }
        }

        public virtual decimal Netto
        {
            get
            {
                return Math.Round(_cena * _ilosc, 2, MidpointRounding.AwayFromZero);
            }
        }
        public virtual decimal Vat
        {
            get
            {
                return Math.Round(_cena * _ilosc * _stawkaWartosc, 2, MidpointRounding.AwayFromZero);
            }
        }
        public decimal Wartosc
        {
            get
            {
                return Netto + Vat;
            }
        }
        public string Stawka
        {
            get
            {
                return _stawka;
            }
        }

        public decimal WartoscBruttoPLN
        {
            get
            {
                return _wartoscBruttoPLN;
            }
            set { _wartoscBruttoPLN = value; }
        }

        public decimal NettoPLN
        {
            get
            {
                return _nettoPLN;
            }
            set { _nettoPLN = value; }
        }

        public decimal Kurs
        {
            get
            {
                return _kurs;
            }
            set { _kurs = value; }
        }

        public decimal VatPLN
        {
            get
            {
                return _vatPLN;
            }
            set { _vatPLN = value; }
        }
    }
}
