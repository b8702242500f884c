/*
 * Holds three entry values, set once in the constructor, under the names WartoscPozycjaJest,
 * WartoscPozycjaWinnoByc and WartoscPozycjaKorekta. It computes nothing itself, and the invoice
 * summary's overload for it does nothing.
 */
namespace SelroTro.Ogolne.Prints.WartoscPozycja
{
    public abstract class ClWartoscPozycjaFkzs
    {
        public ClWartoscPozycja WartoscPozycjaJest { get; private set; }

        public ClWartoscPozycja WartoscPozycjaWinnoByc { get; private set; }

        public ClWartoscPozycja WartoscPozycjaKorekta { get; private set; }

        public ClWartoscPozycjaFkzs(ClWartoscPozycja wartoscPozycjaJest, ClWartoscPozycja wartoscPozycjaWinnoByc, ClWartoscPozycja wartoscPozycjaKorekta)
        {
            WartoscPozycjaJest = wartoscPozycjaJest;
            WartoscPozycjaWinnoByc = wartoscPozycjaWinnoByc;
            WartoscPozycjaKorekta = wartoscPozycjaKorekta;
        }


    }
}
