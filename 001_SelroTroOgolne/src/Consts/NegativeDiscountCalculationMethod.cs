/*
 * Chooses how a negative discount is calculated. When the article base price flag is set, the
 * result is always ByBasePrice. Otherwise the stored character's code is cast straight to the
 * enum.
 */
namespace SelroTro.Ogolne.Consts
{
    public class NegativeDiscountCalculationMethod
    {
        public static CalculationMethodNegativeDiscount GetMethod(char ujemny_rabat, bool articleBasePriceNegativeDiscount)
        {
            if (!articleBasePriceNegativeDiscount)
            {
                return (CalculationMethodNegativeDiscount)ujemny_rabat;
            }

            return CalculationMethodNegativeDiscount.ByBasePrice;
        }
    }
}
