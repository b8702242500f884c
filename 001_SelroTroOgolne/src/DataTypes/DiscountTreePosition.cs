/*
 * Mutable record of four integer keys: discount group, price interval, rotation and subgroup.
 */
namespace SelroTro.Ogolne.DataTypes
{
    public class DiscountTreePosition
    {
        public int DiscountGroup { get; set; }
        public int PriceIntervals { get; set; }
        public int Rotation { get; set; }
        public int SubGroup { get; set; }
    }
}
