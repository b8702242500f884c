/*
 * Position of a purchase return, with the exchange rate fixed at 1 and net and VAT negated. A
 * price of 10 with quantity 2 gives net -20.00.
 */
namespace SelroTro.ObiektyDanych
{
    public class CLEksportDokumentZwrotuZakupuPozycja : CLEksportDokumentPozycja
    {
        public CLEksportDokumentZwrotuZakupuPozycja(decimal cena, decimal ilosc, string stawka)
            : base(cena, ilosc, stawka, 1)
        {
        }

        public override decimal Netto
        {
            get
            {
                return -base.Netto;
            }
        }
        public override decimal Vat
        {
            get
            {
                return -base.Vat;
            }
        }
    }
}
