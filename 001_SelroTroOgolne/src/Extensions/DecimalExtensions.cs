using System;

namespace SelroTro.Ogolne.Extensions
{
    public static class DecimalExtensions
    {
        public static decimal RoundAmount(this decimal value)
        {
            // Rounds to grosze with half away from zero, so 2.345 becomes 2.35 and -2.345 becomes
            // -2.35, not banker's rounding.
            return Math.Round(value, 2, MidpointRounding.AwayFromZero);
        }

        public static decimal FromDiscountPercent(this decimal percentValue)
        {
            // Turns a discount percent into a multiplier: 15 gives 0.85, 100 gives 0, and values
            // over 100 go negative.
            return decimal.One - (percentValue / new decimal(100));
        }

        public static decimal FromVatRatePercent(this decimal percentValue)
        {
            // Turns a VAT rate percent into a multiplier: 23 gives 1.23, 0 gives 1.
            return decimal.One + (percentValue / new decimal(100));
        }

        public static decimal ApplyExchangeRate(this decimal value, decimal exchangeRate)
        {
            return value * exchangeRate;
        }

        /// <summary>
        /// Zwraca kwotę brutto od zadanej kwoty netto z uwzględnieniem stawki podatku
        /// </summary>
        /// <param name="value"></param>
        /// <param name="vatRatePercent"></param>
        /// <returns></returns>
        public static decimal ToGrossWorth(this decimal value, decimal vatRatePercent)
        {
            // Result is not rounded; 100 at 23 gives 123, but 10.01 gives 12.3123.
            return value * vatRatePercent.FromVatRatePercent();
        }

        /// <summary>
        /// Zwraca kwotę netto od zadanej kwoty brutto z uwzględnieniem stawki podatku
        /// </summary>
        /// <param name="value"></param>
        /// <param name="vatRatePercent"></param>
        /// <returns></returns>
        public static decimal ToNetWorth(this decimal value, decimal vatRatePercent)
        {
            // Inverse of ToGrossWorth, unrounded: 123 at 23 gives 100. A rate of -100 makes the
            // divisor zero and throws DivideByZeroException.
            return value / vatRatePercent.FromVatRatePercent();
        }
    }
}
