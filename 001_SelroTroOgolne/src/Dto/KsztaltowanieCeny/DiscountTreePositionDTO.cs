/*
 * Transfer copy of DiscountTreePosition with the same four integer keys and no behaviour.
 */
namespace SelroTro.Ogolne.Dto.KsztaltowanieCeny
{
    public class DiscountTreePositionDTO
    {
        public int DiscountGroup { get; set; }
        public int PriceIntervals { get; set; }
        public int Rotation { get; set; }
        public int SubGroup { get; set; }
    }
}
