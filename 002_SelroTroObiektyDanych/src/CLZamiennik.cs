/*
 * Holds one substitute entry: the substitute article with its TypZamiennika and RodzajZamiennika,
 * all set by the constructor and changeable through properties. EdytujZamiennik passes an article
 * id, the held article's Art_id and a type to the store layer and returns the store's result.
 */
using System;


namespace SelroTro.ObiektyDanych
{
    public class CLZamiennik
    {
        #region Pola
        private CLArtykul _artykul;
        private TypZamiennika _zamiennikTyp;
        private RodzajZamiennika _zamiennikRodzaj;
        #endregion Pola

        #region Właściwości
        public CLArtykul Artykul
        {
            set { _artykul = value; }
            get { return _artykul; }
        }

        public TypZamiennika ZamiennikTyp
        {
            set { _zamiennikTyp = value; }
            get { return _zamiennikTyp; }
        }

        public RodzajZamiennika ZamiennikRodzaj
        {
            set { _zamiennikRodzaj = value; }
            get { return _zamiennikRodzaj; }
        }
        #endregion Właściwości

        public enum TypZamiennika { Jednokierunkowy = 1, Dwukierunkowy = 2 }
        public enum RodzajZamiennika { OE, Zwykly }

        #region Konstruktor
        public CLZamiennik(TypZamiennika _zamiennikTyp, RodzajZamiennika _zamiennikRodzaj, CLArtykul _artykul)
        {
            this._artykul = _artykul;
            this._zamiennikTyp = _zamiennikTyp;
            this._zamiennikRodzaj = _zamiennikRodzaj;
        }
        #endregion Konstruktor

        #region Metody
        /// <summary>
        /// Sends typZam as its integer value (Jednokierunkowy 1, Dwukierunkowy 2), not the stored
        /// ZamiennikTyp; _artykul must be set, or reading Art_id throws.
        /// </summary>
        public Boolean EdytujZamiennik(Int32 art_id, TypZamiennika typZam)
        {
            Zwrotnica.ZWArtykul zw = new Zwrotnica.ZWArtykul();

            Boolean res = zw.EdytujZamiennik(art_id, _artykul.Art_id, (Int32)typZam);

            return res;
        }
        #endregion Metody
    }
}
