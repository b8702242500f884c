/*
 * Immutable pair of dates; the constructor does not check that From comes before To.
 */
using System;

namespace SelroTro.Ogolne.DataTypes
{
    public struct DatePeriod
    {
        public DatePeriod(DateTime from, DateTime to)
        {
            From = from;
            To = to;
        }

        public DateTime From { get; }
        public DateTime To { get; }
    }
}
