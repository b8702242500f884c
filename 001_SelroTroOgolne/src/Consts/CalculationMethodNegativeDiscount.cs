/*
 * Names the price a negative discount is calculated from: base, purchase or retail.
 */
namespace SelroTro.Ogolne.Consts;

public enum CalculationMethodNegativeDiscount
{
    ByBasePrice = 66,
    ByPurchasePrice = 90,
    ByRetailPrice = 68,

}
