/*
 * Represents a duration as separate integer counts from years down to milliseconds, and converts
 * it to and from text such as "2 Years 3 Days". Parsing and formatting both walk the public
 * properties by reflection, so the regex group names and the printed unit words are the property
 * names themselves. The property array and the compiled regex are built on first use and then
 * cached in static fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using SelroTro.Ogolne.Converters;
using System.ComponentModel;
using System.Reflection;

namespace SelroTro.Ogolne.DataTypes
{
    [TypeConverter(typeof(IntervalConverter))]
    public class Interval
    {
        public int Years { get; set; }

        public int Months { get; set; }

        public int Days { get; set; }

        public int Hours { get; set; }

        public int Minutes { get; set; }

        public int Seconds { get; set; }

        public int Miliseconds { get; set; }

        public static Interval Parse(string source)
        {
            // The regex is unanchored and every unit is optional, so absent or out-of-order units
            // are left at zero rather than rejected. For example, "1 Year 2 Days" sets Years 1 and
            // Days 2, while "3 Days 1 Year" sets only Days 3.
            Match match = GetParsingRegex().Match(source.Trim());
            Interval result = new Interval();
            Array.ForEach(GetProperties(), p =>
            {
                int i = 0;
                // TryParse fails on an empty group, which happens when a unit is missing or
                // written without digits. It also fails on a number beyond Int32.MaxValue. In each
                // case the property keeps its default of zero.
                if (Int32.TryParse(match.Groups[p.Name].Value, out i))
                    p.SetValue(result, i, null);
            });
            return result;
        }

        /// <summary>
        /// Writes only components above zero, in property order, each followed by its property
        /// name. For example, Years 2 and Days 3 give "2 Years 3 Days". The unit word is always
        /// plural, so 1 Year prints as "1 Years". An interval with no positive component gives an
        /// empty string.
        /// </summary>
        public override string ToString()
        {
            List<string> parts = new List<string>();
            Array.ForEach(GetProperties(), p =>
            {
                string unit = p.Name;
                // Every public property must be an int; a property of any other type would break
                // this cast and the parsing regex.
                int v = (int)p.GetValue(this, null);
                if (v > 0)
                    parts.Add(String.Format("{0} {1}", v, unit));
            });
            return String.Join(" ", parts);

        }

        private static PropertyInfo[] _properties;
        private static PropertyInfo[] GetProperties()
        {
            // Reflection does not promise a property order. Both the regex and ToString read this
            // one cached array, so the order accepted by Parse is the order ToString writes.
            return _properties ?? (_properties = typeof(Interval).GetProperties().ToArray());
        }

        static Regex _parseRegex;
        /// <summary>
        /// \s*((?<Years>[0-9]*)\s*Year[s]?)?\s*((?<Months>[0-9]*)\s*Month[s]?)?\s*((?<Days>[0-9]*)\s*Day[s]?)?\s*((?<Hours>[0-9]*)\s*Hour[s]?)?\s*((?<Minutes>[0-9]*)\s*Minute[s]?)?\s*((?<Seconds>[0-9]*)\s*Second[s]?)?\s*((?<Miliseconds>[0-9]*)\s*Milisecond[s]?)?\s*
        /// </summary>
        private static Regex GetParsingRegex()
        {
            // Builds one optional segment per property, digits then optional spaces then the unit
            // word with an optional trailing s. Segments are joined by [\s]* in property order.
            if (_parseRegex == null)
                _parseRegex =
                    new Regex(String.Join(@"[\s]*",
                        GetProperties().Select(p =>
                        {
                            string n = p.Name;
                            // TrimEnd('s') turns a plural name into its singular; for example,
                            // Miliseconds becomes Milisecond, and the pattern then accepts
                            // Milisecond or Miliseconds.
                            string singular = n.TrimEnd('s');
                            return String.Format(@"((?<{0}>[0-9]*){2}{1}[s]?)?", n, singular, @"[\s]*");
                        })),
                        RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
            return _parseRegex;
        }
    }
}
