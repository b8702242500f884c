/*
 * Article row used for price shaping, holding purchase, current and new prices together with
 * discount tree keys. Total is recomputed through CountTotal every time it is read.
 */
using System;

namespace SelroTro.Ogolne.Dto.KsztaltowanieCeny
{
    public class ArticleDTO
    {
        public int Id { get; set; }
        public int IdOrg { get; set; }
        public string Name { get; set; }
        public string Prefix { get; set; }
        public string Index { get; set; }
        /// <summary>
        /// Both Prefix_Index and FullName join their parts with single spaces, so a null Prefix
        /// leaves a leading space.
        /// </summary>
        public string Prefix_Index { get { return $"{this.Prefix} {this.Index}"; } }
        public string FullName { get { return $"{this.Prefix} {this.Index} {this.Name}"; } }
        public bool IsSelected { get; set; }
        public decimal PurchasePrice { get; set; }
        public decimal Price { get; set; }
        public decimal DefaultMargin { get; set; }
        public decimal PriceModifier { get; set; }
        public decimal Total { get { return this.CountTotal(); } }
        public decimal NewPrice { get; set; }
        public string DiscountPathToShow { get; set; }
        public int DiscountGroup { get; set; }
        public int SubGroup { get; set; }
        public int Rotation { get; set; }
        public int PriceIntervals { get; set; }
        /// <summary>
        /// Returns the margin as a percent of NewPrice, rounded to two places with Math.Round's
        /// default to-even rounding. It measures against PurchasePrice when both PurchasePrice and
        /// DefaultMargin are nonzero, otherwise against Price, otherwise returns 0. A zero NewPrice
        /// returns 0 before any division. For example, NewPrice 125, PurchasePrice 100 and
        /// DefaultMargin 30 give (125-100)/125*100 = 20.00.
        /// </summary>
        public decimal CountTotal()
        {
            if (this.NewPrice == 0)
                return 0;
            if (this.PurchasePrice != 0 && this.DefaultMargin != 0)
                return Math.Round(((this.NewPrice - this.PurchasePrice) / this.NewPrice) * 100, 2);
            else if (this.Price != 0)
                return Math.Round(((this.NewPrice - this.Price) / this.NewPrice) * 100, 2);
            else
                return 0;
        }
    }
}
