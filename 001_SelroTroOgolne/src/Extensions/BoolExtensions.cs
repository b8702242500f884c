/*
 * Converts between bool and the single-character database flags: true is 'T', false is 'N'.
 */
using System;

namespace SelroTro.Ogolne.Extensions
{
    public static class BoolExtensions
    {
        public static string ToDbBool(this Boolean value) {
            return value.ToChar().ToString();
        }

        public static char ToChar(this Boolean value)
        {
            if (!value)
            {
                return 'N';
            }
            else
            {
                return 'T';
            }
        }

        public static bool ToBool(this string value) {
            // The comparison ignores case, so "t" and "T" give true and every other string gives
            // false; a null string throws.
            return value.Equals("T", StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
