namespace SelroTro.Ogolne.KodyKreskowe
{
    /// <summary>
    /// An immutable set of extras for a Code 128 label. SelectedTab decides which of them are drawn
    /// at all.
    /// </summary>
    public sealed class PrintingLabelAdditionalData 
    {
    

        /// <summary>
        /// All possible pages in tab control
        /// </summary>
        public enum SelectedPage
        {
            /// <summary>
            /// Only pageArtykul prints the name, price and location and keeps the PBR/MP prefix.
            /// The other two tabs print the custom text and the bare code.
            /// </summary>
            pageArtykul = 0,
            pageUzytkownik = 1,
            pageLokalizacje=2
        }

        /// <summary>
        /// Additional data to print
        /// </summary>
        public readonly string TekstDoWydruku;
        /// <summary>
        /// True if price should be printed
        /// </summary>
        public readonly bool CenaEtykietaChb;
        /// <summary>
        /// True if localisation should be printed
        /// </summary>
        public readonly bool LokalizacjaCheckBox;
        /// <summary>
        /// Selected tab from control: artykul, uzytkownik or lokalizacje
        /// </summary>
        public readonly SelectedPage SelectedTab;
        /// <summary>
        /// True if the PBR prefix should be printed before code, otherwise MP
        /// </summary>
        public readonly bool RbPbr;
        /// <summary>
        /// Holds a struct of printing article
        /// </summary>
        public readonly SelectedPrintingArticle WybranyArtykul;
        /// <summary>
        /// Holds Localisation text from tags
        /// </summary>
        public readonly string LokalizacjaArtykulu;

        /// <summary>
        /// Constructor of additional printing data
        /// </summary>
        /// <param name="textToPrint">textToPrint</param>
        /// <param name="labelPrice">labelPrice</param>
        /// <param name="localisation">localisation</param>
        /// <param name="tab">tab</param>
        /// <param name="rbPbr">rbPbr</param>
        /// <param name="article"> artykul </param>
        /// <param name="lokalizacja"> lokalizacja artykulu</param>
        public PrintingLabelAdditionalData(string textToPrint, bool labelPrice, bool localisation, SelectedPage tab,
            bool rbPbr, SelectedPrintingArticle article, string lokalizacja)
        {
            TekstDoWydruku = textToPrint;
            CenaEtykietaChb = labelPrice;
            LokalizacjaCheckBox = localisation;
            SelectedTab = tab;
            // RbPbr changes the encoded content and not just the printed text, because the prefix
            // is part of the Code 128 data.
            RbPbr = rbPbr;
            // SelectedPrintingArticle is a struct, so it is copied in here, and later changes to
            // the caller's copy are not seen.
            WybranyArtykul = article;
            LokalizacjaArtykulu = lokalizacja;
        }
    }
}
