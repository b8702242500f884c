/*
 * Carries the three identifiers produced when a material movement is created.
 */
namespace SelroTro.Ogolne.Models.Documents
{
    public class MaterialMovementCreationInfo
    {
        public int MaterialMovementId { get; set; }
        public int DeliveryNoteId { get; set; }
        public int GoodsReceiptId { get; set; }
    }
}
