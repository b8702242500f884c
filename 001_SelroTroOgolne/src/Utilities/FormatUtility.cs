using System.Globalization;

namespace SelroTro.Ogolne.Utilities
{
    public static class FormatUtility
    {
        /// <summary>
        /// Invariant number format with the given decimal separator.
        /// </summary>
        public static NumberFormatInfo GetNumberFormatInfo(string decimalSeparator)
        {
            var numberFormatInfo = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
            numberFormatInfo.NumberDecimalSeparator = decimalSeparator;
            return numberFormatInfo;
        }
    }
}
