/*
 * Price presentation on printouts, plus options to ask first or not print.
 */
namespace SelroTro.Ogolne.Consts;

public enum DocumentPrintKind
{
    Unknown = 0,
    WithoutPrices = 66,
    PricesWithDiscount = 82,
    RetailPrices = 68,
    RetailPricesWithDiscount = 65,
    Ask = 80,
    NoPrint = 87,
}
