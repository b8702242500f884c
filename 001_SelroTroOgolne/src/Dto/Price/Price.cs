/*
 * A product number paired with its net price, as built by GetPrices.
 */
namespace SelroTro.Ogolne.Dto.Price
{
    public class Price
    {
        public string PrefiksIndeks { get; set; }
        public decimal NetPrice { get; set; }
    }
}
