/*
 * Holds one row of a summary: three amounts, a VAT label and rate, a quantity and a Pkwiu text.
 * The amounts mean netto, VAT and brutto for the regular summaries, and the gross "is", "should
 * be" and correction values for FKZS summaries. The summary classes shown fill Pkwiu with a
 * caption such as " W tym" or "Razem:". All properties except Pkwiu are set only by the
 * constructor.
 */
namespace SelroTro.Ogolne.Prints.Podsumowanie
{
    public class ClPodsumowaniePozycja
    {
        public decimal WartoscNettoLubJest { get; private set; }
        public decimal WartoscVatLubWinnoByc { get; private set; }
        public decimal WartoscBruttoLubKorekta { get; private set; }
        public string OznaczenieVat { get; private set; }
        public decimal StawkaVat { get; private set; }
        public decimal Ilosc { get; private set; }
        public string Pkwiu { get; set; }

        public ClPodsumowaniePozycja(decimal wartoscNettoLubJest, decimal wartoscVatLubWinnoByc, decimal wartoscBruttoLubKorekta, string oznaczenieVat, decimal stawkaVat, decimal ilosc, string pkwiu)
        {
            WartoscNettoLubJest = wartoscNettoLubJest;
            WartoscVatLubWinnoByc = wartoscVatLubWinnoByc;
            WartoscBruttoLubKorekta = wartoscBruttoLubKorekta;
            OznaczenieVat = oznaczenieVat;
            StawkaVat = stawkaVat;
            Ilosc = ilosc;
            Pkwiu = pkwiu;
        }
    }
}
