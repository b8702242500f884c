/*
 * Value-type row linking a document position to an optional regeneration position.
 */
namespace SelroTro.Ogolne.Models
{
    public struct DocumentZDLinkedRegeneration
    {
        public int DocumentID { get; set; }

        public int PositionID { get; set; }

        public string DocumentName { get; set; }

        public int? RegenerationPositionID { get; set; }

        public string DocumentStatus { get; set; }
    }
}
