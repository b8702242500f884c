namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// One component of a product set: an item and how many of it the set holds.
    /// </summary>
    public class CLSkladowaZestawu
    {
        private decimal ilosc;
        private CLArtykul artykul;

        public CLSkladowaZestawu(CLArtykul _art, decimal _il)
        {
            artykul = _art;
            ilosc = _il;
        }

        /// <summary>
        /// Pobiera lub ustawia ilosc skladnikow
        /// </summary>
        public decimal Ilosc
        {
            get { return ilosc; }
            set { ilosc = value; }
        }
        /// <summary>
        /// Pobiera lub ustawia artykul
        /// </summary>
        public CLArtykul Artykul
        {
            get { return artykul; }
            set { artykul = value; }
        }
    }
}
