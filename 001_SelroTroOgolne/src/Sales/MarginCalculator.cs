/*
 * Margin percent is profit over the sale price and markup percent is profit over the purchase
 * price. Each is null when its divisor is zero. A purchase of 80 and a sale of 100 give a margin
 * of 20 and a markup of 25. Margin worth is quantity times the unit profit.
 */
using SelroTro.Ogolne.Extensions;
using SelroTro.Ogolne.Abstractions.Sprzedaz;

namespace SelroTro.Ogolne.Sales
{
    public class MarginCalculator : IMarginCalculator
    {
        public decimal? CalculateMargin(decimal purchasePrice, decimal salePrice)
        {
            return salePrice == 0 ? null : ((salePrice - purchasePrice) / salePrice * 100).RoundAmount();
        }

        public decimal? CalculateMarkUp(decimal purchasePrice, decimal salePrice)
        {
            return purchasePrice == 0 ? null : ((salePrice - purchasePrice) / purchasePrice * 100).RoundAmount();
        }

        public decimal CalculateMarginWorth(decimal purchasePrice, decimal salePrice, decimal quantity)
        {
            return (quantity * (salePrice - purchasePrice)).RoundAmount();
        }
    }
}
