/*
 * Holds the hazardous-article data of one article (its id, weight, waste type and waste material,
 * all as integers) in plain get/set properties. Nothing is loaded or checked here; the caller
 * fills the properties and then calls ZapiszDaneArtykuluNiebezpiecznego, which hands the values to
 * ZWArtykul to be saved.
 */
namespace SelroTro.ObiektyDanych
{
    using SelroTro.Zwrotnica;
    using System.Diagnostics;

    public class CLArtykulNiebezpieczny
    {
        /// <summary>
        /// The backing fields are hidden from the debugger's variable view, so the values show only
        /// through the properties.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ArtId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _Waga;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _RodzajOdpadu;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _MaterialOdpadu;
        public CLArtykulNiebezpieczny()
        {
        }

        public int ArtId
        {
            get
            {
                return this._ArtId;
            }
            set
            {
                this._ArtId = value;
            }
        }

        public int Waga
        {
            get
            {
                return this._Waga;
            }
            set
            {
                this._Waga = value;
            }
        }

        public int RodzajOdpadu
        {
            get
            {
                return this._RodzajOdpadu;
            }
            set
            {
                this._RodzajOdpadu = value;
            }
        }

        public int MaterialOdpadu
        {
            get
            {
                return this._MaterialOdpadu;
            }
            set
            {
                this._MaterialOdpadu = value;
            }
        }

        /// <summary>
        /// Reads the four properties at call time, so they must be set before this is called; the
        /// flag is passed through unchanged beside them.
        /// </summary>
        public void ZapiszDaneArtykuluNiebezpiecznego(bool artykulNiebezpieczny)
        {
            ZWArtykul Art = new ZWArtykul();
            Art.ZapiszDaneArtykuluNiebezpiecznego(artykulNiebezpieczny, this.ArtId, this.Waga, this.RodzajOdpadu, this.MaterialOdpadu);
        }
    }
}
