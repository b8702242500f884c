using SelroTro.Ogolne.Dto.Dokument;

namespace SelroTro.Ogolne.Abstractions.Dokumenty
{
    public interface IEntryRepository
    {
        /// <summary>
        /// Null margin or mark-up values are passed through to the implementation.
        /// </summary>
        void UpdateMarginAndMarkUp(int entryId, decimal? margin, decimal? markUp);
        SalePriceParamsDto QuerySalePriceParameters(int entryId);
        /// <summary>
        /// Gets the document type related to the provided entry id.
        /// </summary>
        /// <param name="entryId">ID of the entry.</param>
        /// <returns>Data transfer object containing document information, including the document type.</returns>
        WarehouseDocumentDto GetDocumentDtoByEntryId(int entryId);
    }
}
