/*
 * Immutable net, gross and VAT totals; the constructor does not check that gross equals net plus
 * VAT.
 */
namespace SelroTro.Ogolne.Pozycje
{
    public struct TotalDocumentWorth
    {
        public TotalDocumentWorth(
            decimal netWorth,
            decimal grossWorth,
            decimal vatWorth)
        {
            this.NetWorth = netWorth;
            this.GrossWorth = grossWorth;
            this.VatWorth = vatWorth;
        }

        public decimal NetWorth { get; }

        public decimal GrossWorth { get; }

        public decimal VatWorth { get; }
    }
}
