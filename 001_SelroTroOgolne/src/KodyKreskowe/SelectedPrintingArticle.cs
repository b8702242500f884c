namespace SelroTro.Ogolne.KodyKreskowe
{
    /// <summary>
    /// Strucutre contains info about selected article for printing barcode
    /// </summary>
    public struct SelectedPrintingArticle
    {
        /// <summary>
        /// Nazwa artykułu
        /// </summary>
        public string Nazwa;
        /// <summary>
        /// Cena detaliczna artykułu w tekście
        /// </summary>
        public string CenaDetalicznaTekst;
        /// <summary>
        /// Numer waluty
        /// </summary>
        public int NrWalutyCenyDetalicznej;
        /// <summary>
        /// numer jednostki miary w słowniku jm
        /// </summary>
        public int NrJM;
        /// <summary>
        /// Symbol waluty
        /// </summary>
        public string WalutaSymbol;
        /// <summary>
        /// (string) Jednostka miary data.ZwrocJednMiary(artData.NrJM)
        /// </summary>
        public string ZwrocJednMiar;

        /// <summary>
        /// Initialize a new struct with user data
        /// </summary>
        /// <param name="nazwa">Name</param>
        /// <param name="cenaDetalicznaTekst">Price</param>
        /// <param name="nrWalutyCenyDetalicznej">currency id</param>
        /// <param name="nrJM"> measure unit id</param>
        /// <param name="walutaSymbol"> currency symbol</param>
        /// <param name="zwrocJednMiar"> measure unit sting</param>
        public SelectedPrintingArticle(string nazwa,string cenaDetalicznaTekst,int nrWalutyCenyDetalicznej, 
            int nrJM,string walutaSymbol,string zwrocJednMiar)
        {
            // Only Nazwa, CenaDetalicznaTekst, WalutaSymbol and ZwrocJednMiar reach the label
            // drawing. The price line reads "price symbol/unit ", for example "9.99 EUR/kg ". The
            // two numeric ids are carried along but not read when drawing.
            Nazwa = nazwa;
            CenaDetalicznaTekst = cenaDetalicznaTekst;
            NrWalutyCenyDetalicznej = nrWalutyCenyDetalicznej;
            NrJM = nrJM;
            WalutaSymbol = walutaSymbol;
            ZwrocJednMiar = zwrocJednMiar;
        }

    }
}
