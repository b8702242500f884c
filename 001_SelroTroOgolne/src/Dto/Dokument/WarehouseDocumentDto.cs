/*
 * Id and text type code of a warehouse document, as returned by a lookup by entry id.
 */
namespace SelroTro.Ogolne.Dto.Dokument
{
    public class WarehouseDocumentDto
    {
        public int DocumentId { get; set; }
        public string DocumentType { get; set; }
    }
}
