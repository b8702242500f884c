/*
 * Holds one group record: a number, a name, a single-character edit flag and a decimal minimum.
 * The empty constructor leaves the name null, the numbers zero and the flag '\0'. The
 * three-argument constructor sets the flag to 'T', and the four-argument one takes it explicitly.
 * The properties read and write the fields with no validation.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace SelroTro.ObiektyDanych
{
    public class CLGrupaRabatowa
    {
        private int nrGrupy;
        private String nazwaGrupy;
        private Char prawoEdycji;
        /// <summary>
        /// DebuggerBrowsable Never hides this field in debugger variable windows; MinMarza still
        /// shows the value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Decimal minMarza;

        public CLGrupaRabatowa()
        {

        }

        /// <summary>
        /// PrawoEdycji is fixed to 'T' here; use the four-argument overload to give another value.
        /// </summary>
        public CLGrupaRabatowa(Int32 _nrgrupy, String _nazwa, Decimal _min_marza)
        {
            this.nazwaGrupy = _nazwa;
            this.nrGrupy = _nrgrupy;
            this.PrawoEdycji = 'T';
            this.MinMarza = _min_marza;
        }

        public CLGrupaRabatowa(Int32 _nrgrupy, String _nazwa, Char _prawoEdycji, Decimal _min_marza)
        {
            this.nazwaGrupy = _nazwa;
            this.nrGrupy = _nrgrupy;
            this.PrawoEdycji = _prawoEdycji;
            this.MinMarza = _min_marza;
        }

        public Int32 NrGrupy
        {
            get
            {
                return this.nrGrupy;
            }
            set
            {
                this.nrGrupy = value;
            }
        }

        public String NazwaGrupy
        {
            get
            {
                return this.nazwaGrupy;
            }
            set
            {
                this.nazwaGrupy = value;
            }
        }

        public Char PrawoEdycji
        {
            get
            {
                return this.prawoEdycji;
            }
            set
            {
                this.prawoEdycji = value;
            }
        }

        public Decimal MinMarza
        {
            get
            {
                return this.minMarza;
            }
            set
            {
                this.minMarza = value;
            }
        }
    }
}
