/*
 * Pairs one entry with an exchange rate. Subclasses supply the entry's net, VAT and gross in
 * converted form, and DajPodsumowanieNoweObliczeniaPz sums those values per VAT rate of the
 * wrapped entry.
 */
using SelroTro.Ogolne.Prints.WartoscPozycja;

namespace SelroTro.Ogolne.Prints.WartoscPozycja
{
    public abstract class ClWartoscPozycjaWaluta
    {
        public ClWartoscPozycja WartoscPozycja { get; private set; }
        public decimal Kurs { get; private set; }

        protected ClWartoscPozycjaWaluta(ClWartoscPozycja wartoscPozycja, decimal kurs)
        {
            WartoscPozycja = wartoscPozycja;
            Kurs = kurs;
        }

        public abstract decimal WartoscNettoZeSkontemPln { get; }

        public abstract decimal WartoscVatZeSkontemPln { get; }

        public abstract decimal WartoscBruttoZeSkontemPln { get; }
    }
}
