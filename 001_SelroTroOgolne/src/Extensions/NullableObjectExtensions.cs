/*
 * Turns a database value into a nullable struct: null and DBNull give null, values already of type
 * T are unboxed, and strings are converted.
 */
using System;

namespace SelroTro.Ogolne.Extensions
{
    public static class NullableObjectExtensions
    {
        public static T? FromDbToNullable<T>(this object input) where T: struct
        {
            if (input == null || input == DBNull.Value)
                return null;
            else if(input is T? || input is T) {
                return (T?) input;
            }
            else if (input is string) {
                // Convert.ChangeType uses the current culture, and a string it can't parse,
                // including an empty one, throws FormatException.
                return (T?)Convert.ChangeType(input, typeof(T));
            }
            else {
                throw new InvalidCastException();
            }
        }
    }
}
