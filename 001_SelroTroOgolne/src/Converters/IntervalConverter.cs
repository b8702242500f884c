/*
 * TypeConverter attached to Interval so that TypeDescriptor and designers can turn text into an
 * Interval through Interval.Parse, and an Interval back into text through its ToString. Every
 * other source or target type falls through to the base TypeConverter, which normally throws
 * NotSupportedException.
 */
using System;
using System.ComponentModel;
using SelroTro.Ogolne.DataTypes;

namespace SelroTro.Ogolne.Converters
{
    public class IntervalConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            string str;
            // The 'as' cast gives null for a non-string value, which sends it on to the base
            // implementation instead of parsing.
            if (null != (str = value as string))
                return Interval.Parse(str);
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
                return ((Interval) value).ToString();
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
