/*
 * Base price of one article on one delivery note, the shape the base price repositories read and
 * write.
 */
namespace SelroTro.Ogolne.Dto.CenaBazowa
{
    public class DeliveryPositionBasePriceDto
    {
        public int ArticleId { get; set; }
        public decimal BasePrice { get; set; }
        public int DeliveryNoteId { get; set; }
    }
}
