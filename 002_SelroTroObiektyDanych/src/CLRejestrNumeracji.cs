using System;
using System.Data;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Obiekt reprezentujący dane i kojarzący rejestry numeracji
    /// z konkretnymi obiektami
    /// </summary>
    [Serializable()]
    public class CLRejestrNumeracji
    {
        /// <summary>
        /// konstruktor wewnętrzny
        /// </summary>
        /// <param name="dr"></param>
        public CLRejestrNumeracji(DataRow dr)
        {
            // Each field must be present; char.Parse needs exactly one character, so an empty kind
            // or reset mode throws.
            _rodzaj = char.Parse(dr["numrej_rodzaj_dok"].ToString());
            _format = dr["numrej_format"].ToString();
            _numer = Int32.Parse(dr["numrej_numer"].ToString());
            _zerowanie = char.Parse(dr["numrej_zerowanie"].ToString());
        }

        /// <summary>
        /// Konstruktor zewnętrzny
        /// </summary>
        public CLRejestrNumeracji()
        {
            // Defaults: format "{0}" inserts the bare number, counting starts at 1 and the reset
            // mode is 'R'.
            _format = "{0}";
            _zerowanie = 'R';
            _numer = 1;
        }

        /// <summary>
        /// Rodzaj_dok stays '\0' for an object made by the parameterless constructor until it is
        /// set.
        /// </summary>
        private char _rodzaj, _zerowanie;
        private Int32 _numer;
        private string _format;
        /// <summary>
        /// Rodzaj dokumentu
        /// </summary>
        public char Rodzaj_dok
        {
            get { return _rodzaj; }
            set { _rodzaj = value; }
        }
        /// <summary>
        /// Format numeracji
        /// </summary>
        public string Format
        {
            get { return _format; }
            set { _format = value; }
        }
        /// <summary>
        /// Numer
        /// </summary>
        public Int32 Numer
        {
            get { return _numer; }
            set { _numer = value; }
        }
        /// <summary>
        /// Zerowanie licznika
        /// </summary>
        public char Zerowanie
        {
            get { return _zerowanie; }
            set { _zerowanie = value; }
        }
    }
}
