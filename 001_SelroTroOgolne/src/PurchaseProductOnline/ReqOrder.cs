/*
 * An order line string paired with its integer index.
 */
using System;

namespace SelroTro.Ogolne.PurchaseProductOnline
{
    public class ReqOrder
    {
        public int Index { get; set; }
        public string OrderLine { get; set; }
    }
}
