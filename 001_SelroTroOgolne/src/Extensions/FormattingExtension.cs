/*
 * Formats decimals and ints with spaces as thousands separators, and decimals with two decimal
 * places.
 */
using System;

namespace SelroTro.Ogolne.Extensions
{
    public static class FormattingExtension
    {
        private const string DecimalFormat = "# ### ### ### ##0.00";
        private const string IntegerFormat = "# ### ### ### ##0";

        public static string ToDefaultUiFormat(this decimal val)
        {
            // The literal spaces in the format remain even where the # placeholders produce no
            // digits, which is why the result is trimmed. The sign is added after trimming so it
            // sits next to the digits; for example -1234.5 gives "-1 234.50", with the current
            // culture's decimal separator.
            return val < 0
                ? "-" + (-val).ToString(DecimalFormat).Trim()
                : val.ToString(DecimalFormat).Trim();
        }

        public static string ToDefaultUiFormat(this int val)
        {
            // Negating as long keeps int.MinValue from overflowing, since its positive value
            // doesn't fit in an int.
            return val < 0
                ? "-" + (-(long)val).ToString(IntegerFormat).Trim()
                : val.ToString(IntegerFormat).Trim();
        }
    }
}
