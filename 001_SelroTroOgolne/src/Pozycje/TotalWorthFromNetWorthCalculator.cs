/*
 * Totals one VAT rate by summing net values after correction, then deriving VAT once from that
 * sum.
 */
namespace SelroTro.Ogolne.Pozycje
{
    using System.Linq;

    public class TotalWorthFromNetWorthCalculator : ICalculateTotalWorth
    {
        public TotalDocumentWorth Calculate(decimal percentVat, EntryWorth[] entries)
        {
            // Only entries with exactly this rate count; none matching gives a net of 0.
            decimal netWorth = entries
                .Where(x => x.PercentVat == percentVat)
                .ToArray()
                .Sum(x => x.NetWorthAfterCorrection);

            decimal vatWorth = EntryCalculatorHelpers.CalculateVatWorthFromNetWorth(
                netWorth, 
                percentVat);

            // Gross is derived here rather than summed, so it always equals net plus the computed
            // VAT.
            decimal grossWorth = netWorth + vatWorth;

            return new TotalDocumentWorth(netWorth, grossWorth, vatWorth);
        }
    }
}
