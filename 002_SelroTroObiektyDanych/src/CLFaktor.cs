/*
 * Holds one record of five values: a number, two strings and two single-character flags. They are
 * set either one property at a time after the empty constructor, or all at once from a string
 * array in a fixed order; the properties read and write the fields with no checks.
 */
using System;

namespace SelroTro.ObiektyDanych
{
    public class CLFaktor
    {
        private Int32 nrFaktora;
        private String nazwa;
        private String uwagi;
        private Char aktywny;
        private Char zewnetrzny;

        public CLFaktor()
        {

        }

        /// <summary>
        /// Positions are fixed: 0 is the number, 1 and 2 the text, 3 and 4 the flags. Int32.Parse
        /// throws FormatException on text such as "abc", and Char.Parse throws unless the string is
        /// exactly one character, so "TN" fails. An array shorter than five elements throws
        /// IndexOutOfRangeException.
        /// </summary>
        public CLFaktor(String[] dane)
        {
            this.nrFaktora = Int32.Parse(dane[0]);
            this.nazwa = dane[1];
            this.uwagi = dane[2];
            this.aktywny = Char.Parse(dane[3]);
            this.zewnetrzny = Char.Parse(dane[4]);
        }

        public Int32 NrFaktora
        {
            get
            {
                return this.nrFaktora;
            }
            set
            {
                this.nrFaktora = value;
            }
        }

        public String Nazwa
        {
            get
            {
                return this.nazwa;
            }
            set
            {
                this.nazwa = value;
            }
        }

        public String Uwagi
        {
            get
            {
                return this.uwagi;
            }
            set
            {
                this.uwagi = value;
            }
        }

        public Char Aktywny
        {
            get
            {
                return this.aktywny;
            }
            set
            {
                this.aktywny = value;
            }
        }

        public Char Zewnetrzny
        {
            get
            {
                return this.zewnetrzny;
            }
            set
            {
                this.zewnetrzny = value;
            }
        }
    }
}
