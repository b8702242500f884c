/*
 * Plain property bag that groups a document id, user, branch, station, document name, an integer
 * summary option, a commission flag and the type of document to generate.
 */
namespace SelroTro.Ogolne.Dto.Magazyn
{
    public class ClosePartialInventoryDTO
    {
        public int DocumentId { get; set; }
        public int UserId { get; set; }
        public int SummaryOption { get; set; }
        public int BranchId { get; set; }
        public bool CommissionInventory { get; set; }
        public string DocumentName { get; set; }
        public string Station { get; set; }
        public GenerateDocumentType DocumentType { get; set; }
    }
}
