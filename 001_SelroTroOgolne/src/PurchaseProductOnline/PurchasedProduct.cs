/*
 * Describes one purchased product by four replacement strings and an integer quantity.
 */
namespace SelroTro.Ogolne.PurchaseProductOnline
{
    public class PurchasedProduct
    {
        public string NameReplacement { get; set; }
        public string IndexReplacement { get; set; }
        public string PrefixReplacement { get; set; }
        public string MotonumberReplacement { get; set; }
        public int Quantity { get; set; }
    }
}
