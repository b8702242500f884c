/*
 * Price inputs for one entry, returned by IEntryRepository.QuerySalePriceParameters. Discount and
 * the sales-document exchange rate are nullable, so a missing value is kept distinct from zero.
 */
namespace SelroTro.Ogolne.Dto.Dokument
{
    public class SalePriceParamsDto
    {
        public decimal Price { get; set; }
        public decimal ExchangeRateFromWarehouseDocument { get; set; }

        public decimal? Discount { get; set; }
        public decimal? ExchengeRateFromSalesDoc { get; set; }
        public string SalesDocumentStatus { get; set; }
    }
}
