/*
 * One ordered product: its number, quantity, net price and a document string.
 */
namespace SelroTro.Ogolne.Dto.Price
{
    public class OrderProduct
    {
        public string CyveDorNumber { get; set; }
        public decimal Quantity { get; set; }
        public decimal NetPrice { get; set; }
        public string Document { get; set; }
    }
}
