/*
 * Flag paired with a subscription end date.
 */
using System;

namespace SelroTro.Ogolne.Models
{
    public class OperatingSystems
    {
        public bool Message { get; set; }

        public DateTime EndOfSubscription { get; set; }
    }
}
