/*
 * Decimal helpers for per-entry pricing: skonto discount, net to gross, gross back to net, VAT
 * from net, and net worth from quantity and an exchange rate. Each result passes through
 * RoundAmount as its last step, so the intermediate products stay unrounded.
 */
using System.Linq.Expressions;
using SelroTro.Ogolne.Extensions;

namespace SelroTro.Ogolne.Pozycje
{
    public static class EntryCalculatorHelpers
    {
        /// <summary>
        /// Skonto is a percentage: a price of 100 with skonto 2 gives 100 × 0.98 = 98.
        /// </summary>
        public static decimal ApplySkonto(decimal netUnitPrice, decimal skonto) =>
            (netUnitPrice * (1 - (skonto/100))).RoundAmount();

        public static decimal CalculateGross(decimal netPrice, decimal percentVat) =>
            (netPrice * (1 + (percentVat/100))).RoundAmount();

        public static decimal CalculateNetWorthFromGrossWorth(this decimal grossWorth, decimal percentVat) =>
            (grossWorth / (1 + (percentVat / 100))).RoundAmount();
        public static decimal CalculateVatWorthFromNetWorth(this decimal netWorth, decimal percentVat) =>
            (netWorth * (percentVat / 100)).RoundAmount();

        public static decimal CalculateNetWorth(this decimal netWorth, decimal quantity, decimal exchangeRate = 1)
        {
            return (netWorth * quantity).ApplyExchangeRate(exchangeRate).RoundAmount();
        }

     
    }
}
