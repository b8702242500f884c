/*
 * Holds one table's id, number text, kind char, two DateTimes and an edit flag. It is filled
 * either through the setters after the empty constructor or from a string array, and NumerLiczTab
 * derives an int from the number text.
 */
using System;
using SelroTro.Ogolne;

namespace SelroTro.ObiektyDanych
{
    public class CLTabelaKursow
    {
        int _idTabeli;
        char _rodzaj;
        string _nrTabeli;
        DateTime _DataObowiazywania;
        DateTime _DataPublikacji;
        bool _edycja;

        public CLTabelaKursow()
        { }

        /// <summary>
        /// dane needs at least four elements. The _rodzaj parameter hides the field of the same
        /// name, so the field is reached through this. Edycja is not set here and stays false.
        /// </summary>
        public CLTabelaKursow(string[] dane,char _rodzaj)
        {
            this._idTabeli = int.Parse(dane[0]);
            this._nrTabeli = dane[1];
            // The text goes through the ToDecimal extension and a cast to long, and the result is
            // used as DateTime ticks. So it must hold a tick count, not a formatted date.
            this._DataObowiazywania = new DateTime((long)dane[2].ToDecimal());
            this._DataPublikacji = new DateTime((long)dane[3].ToDecimal());
            this._rodzaj = _rodzaj;
        }

        public int IdTabeli
        {
            get { return _idTabeli; }
            set { _idTabeli = value; }
        }

        public char Rodzaj
        {
            get { return _rodzaj; }
            set { _rodzaj= value; }
        }

        public string NumerTabeli
        {
            get { return _nrTabeli; }
            set { _nrTabeli = value; }
        }

        public int NumerLiczTab
        {
            get
            {
                // Returns the int before the first '/': "12/2" gives 12, "15" gives 15, and "A/2"
                // fails TryParse and gives 0. A null number is not equal to String.Empty, so Split
                // then throws NullReferenceException.
                if (_nrTabeli != String.Empty)
                {
                    string[] splitTabNr = _nrTabeli.Split('/');
                    int numer = 0;
                    int.TryParse(splitTabNr[0], out numer);
                    return numer;
                }
                else
                    return 0;
            }
        }

        public DateTime DataObowiazywania
        {
            get { return _DataObowiazywania; }
            set { _DataObowiazywania = value; }
        }

        public DateTime DataPublikacji
        {
            get { return _DataPublikacji; }
            set { _DataPublikacji = value; }
        }

        public bool Edycja
        {
            get { return _edycja; }
            set { _edycja = value; }
        }
    }
}
