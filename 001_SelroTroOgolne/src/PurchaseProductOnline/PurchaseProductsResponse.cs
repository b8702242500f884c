/*
 * Result of a product purchase: error text, purchased products, and an authorization flag that
 * starts as true.
 */
using System.Collections.Generic;

namespace SelroTro.Ogolne.PurchaseProductOnline
{
    public class PurchaseProductsResponse
    {
        public string Error { get; set; }
        public List<PurchasedProduct> Products { get; set; }
        public bool Authorization { get; set; } = true;
    }
}
