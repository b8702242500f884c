/*
 * Computes margin, mark-up and margin value from purchase and sale prices; the two percentages are
 * nullable, but the value is not.
 */
namespace SelroTro.Ogolne.Abstractions.Sprzedaz;

public interface IMarginCalculator
{
    decimal? CalculateMargin(decimal purchasePrice, decimal salePrice);

    decimal? CalculateMarkUp(decimal purchasePrice, decimal salePrice);

    decimal CalculateMarginWorth(decimal purchasePrice, decimal salePrice, decimal quantity);
}
