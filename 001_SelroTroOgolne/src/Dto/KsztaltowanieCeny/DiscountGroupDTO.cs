/*
 * Discount group with an id, a name, a decimal default value and a flag named CzyNowa.
 */
namespace SelroTro.Ogolne.Dto.KsztaltowanieCeny
{
    public class DiscountGroupDTO
    {
        public int ID { get; set; }
        public string GroupName { get; set; }
        public decimal DefaultValue { get; set; }
        public bool CzyNowa { get; set; }
    }
}
