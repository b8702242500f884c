using SelroTro.Ogolne.Extensions;
using System.Linq;

namespace SelroTro.Ogolne.Pozycje
{
    /// <summary>
    /// Struction that returns net worth, gross worth and vat worth
    /// </summary>
    public struct Worth
    {
        public Worth(decimal netWorth, decimal grossWorth, decimal vatWorth)
        {
            NetWorth = netWorth;
            GrossWorth = grossWorth;
            VatWorth = vatWorth;
        }

        public decimal NetWorth { get; }
        public decimal GrossWorth { get; }
        public decimal VatWorth { get; }
    }

    /// <summary>
    /// Calculate worth for entry when calculations start with gross price (quantity * gross price = worth). 
    /// This return net/gross/vat values. 
    /// Net worth is counted from gross worth and vat worth as gross worth minus net worth. 
    /// Calculations for specific enetry is used for documents where calculations for aplicable TAX is based on gross totals rounded and net value counted as gross total minus tax.
    /// </summary>
    public class EntryWorthFromGrossPriceCalculator : ICalculateEntryWorth
    {
        public Worth Calculate(decimal quantity, EntryUnitPrice entryUnitPrice)
        {
            // Rounding happens on the gross worth first. The VAT worth then absorbs the gap, so
            // net plus VAT always equals gross.
            var grossWorth = (quantity * entryUnitPrice.GrossPriceAfterSkonto).RoundAmount();
            var netWorth = grossWorth.CalculateNetWorthFromGrossWorth(entryUnitPrice.PercentVat);
            var vatWorth = grossWorth - netWorth;
            return new Worth(netWorth, grossWorth, vatWorth);
        }
    }

    /// <summary>
    /// Calculate worth for entry when calculations start with net price (quantity * net price = worth). 
    /// This return net/gross/vat values. 
    /// Gross Price is counted as net worth plus vat worth. 
    /// Calculations for specific enetry is used for documents where calculations for aplicable TAX is based on net totals rounded and TAX value counted as net worth multiply by tax %.
    /// </summary>
    public class EntryWorthFromNetPriceCalculator : ICalculateEntryWorth
    {
        public Worth Calculate(decimal quantity, EntryUnitPrice entryUnitPrice)
        {
            // Net worth is rounded first, and gross is the exact sum of net and VAT.
            var netWorth = (quantity * entryUnitPrice.NetPriceAfterSkonto).RoundAmount();
            var vatWorth = netWorth.CalculateVatWorthFromNetWorth(entryUnitPrice.PercentVat);
            var grossWorth = netWorth + vatWorth;
            return new Worth(netWorth, grossWorth, vatWorth);
        }
    }

    /// <summary>
    /// Calculate total worth for tax rate as net worth minus taxes based on gross worth for this tax rate.
    /// </summary>
    public class TotalWorthFromGrossWorthCalculator : ICalculateTotalWorth
    {
        /// <summary>
        /// Only entries at the given rate are summed. Net and VAT are then derived once from the
        /// summed gross, so they can differ from the sum of per-entry values.
        /// </summary>
        public TotalDocumentWorth Calculate(decimal percentVat, EntryWorth[] entries)
        {
            var grossTotalWorth = entries
                .Where(x => x.PercentVat == percentVat)
                .ToArray()
                .Sum(x => x.GrossWorthAfterCorrection);

            var netTotalWorth = grossTotalWorth.CalculateNetWorthFromGrossWorth(percentVat);
            var vatTotalWorth = grossTotalWorth - netTotalWorth;
            return new TotalDocumentWorth(netTotalWorth, grossTotalWorth, vatTotalWorth);
        }
    }
}
