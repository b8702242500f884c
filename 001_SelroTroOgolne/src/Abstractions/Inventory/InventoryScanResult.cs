/*
 * Value type pairing an article id with a decimal quantity; as a struct, it is copied on
 * assignment.
 */
namespace SelroTro.Ogolne.Abstractions.Inventory
{
    public struct InventoryScanResult
    {
        public int ArticleId { get; set; }
        public decimal Quantity { get; set; }
    }
}
