/*
 * Article filter criteria for price shaping. Index, prefix, name, attribute, rotation and the
 * selected group are text. Base and current price bounds are double ranges. It also has a
 * new-articles flag and a decimal price modifier. The price bounds use double, while prices
 * elsewhere use decimal.
 */
using System;

namespace SelroTro.Ogolne.Dto.KsztaltowanieCeny
{
    public class FiltersDTO
    {
        public string Index { get; set; }
        public string Prefix { get; set; }
        public string Name { get; set; }
        public string Atribute { get; set; }
        public string ArticleRotation { get; set; }
        public double PriceBaseFrom { get; set; }
        public double PriceBaseTo { get; set; }
        public double PriceFrom { get; set; }
        public double PriceTo { get; set; }
        public string SelectedDG { get; set; }
        public bool NewArticles { get; set; }
        public decimal PriceModifier { get; set; }
    }
}
