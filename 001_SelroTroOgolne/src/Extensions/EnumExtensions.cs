using SelroTro.Ogolne.Consts;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelroTro.Ogolne.Extensions
{
    public static class EnumExtensions
    {
        /// <summary>
        /// Weryfikuje czy wartość jest niepusta (nie jest nullem oraz nie jest pustym stringiem) a następnie, czy dla tego enuma ToDbString() zwróci ten sam string, jak przekazany jako argument.
        /// </summary>
        /// <param name="e"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool EqualsString(this System.Enum e, string value)
        {
            // Empty or null never matches; only the first character is compared, so extra
            // characters are ignored.
            if (string.IsNullOrEmpty(value)) return false;

            // Compares the character code of the first character with the enum's integer value,
            // the same encoding ToDbString produces.
            return System.Convert.ToInt32(value[0]) == System.Convert.ToInt32(e);
        }        
        
        public static string ToDbString(this System.Enum e)
        {
            // For enums GetHashCode returns the underlying integer, which is cast to a single
            // character; members must therefore hold character codes.
            return ((char)e.GetHashCode()).ToString();
        }        
        
        public static IEnumerable<string> ToDbString(this IEnumerable<DocumentType> e)
        {
            return e.Select(x => ToDbString(x));
        }        
        
        public static string DbConcat(this IEnumerable<DocumentType> e)
        {
            // Builds a quoted, comma-separated list for SQL IN clauses, for example 'A','B'; an
            // empty sequence yields an empty string.
            return string.Join(",", e.Select(x => "'"+ ToDbString(x)+'\''));
        }        
        
        public static string DbConcat(this ContractorType[] e)
        {
            return string.Join(",", e.Select(x => "'"+ ToDbString(x)+'\''));
        }
    }
}
