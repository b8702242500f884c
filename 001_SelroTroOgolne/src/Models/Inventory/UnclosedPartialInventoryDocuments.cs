/*
 * Identifier and name of one partial inventory document.
 */
namespace SelroTro.Ogolne.Models.Inventory
{
    public class UnclosedPartialInventoryDocuments
    {
        public int DocumentId { get; set; }

        public string DocumentName { get; set; }
    }
}
