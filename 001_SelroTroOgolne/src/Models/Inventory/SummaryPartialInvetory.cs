/*
 * Summary row of one article's partial inventory; identifiers and location are decimals, and
 * Diffrence is null when no difference is set.
 */
namespace SelroTro.Ogolne.Models.Inventory
{
    public class SummaryPartialInvetory
    {
        public decimal Quantity { get; set; }

        public decimal Value { get; set; }

        public decimal ArticleID { get; set; }

        public decimal PriceFifo { get; set; }

        public decimal Location { get; set; }

        public decimal? Diffrence { get; set; }

        public decimal LocalisationQuantity { get; set; }

        public string Prefiks { get; set; }

        public string Index { get; set; }

        public string Name { get; set; }
    }
}
