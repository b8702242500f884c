/*
 * Unit prices and line totals, net and gross, for one document line; as a struct it is copied each
 * time it is passed or returned.
 */
namespace SelroTro.Ogolne.Prints;

public struct DocumentValue
{
    public decimal BruttoPrice { get; set; }
    public decimal NettoPrice { get; set; }
    public decimal BruttoValue { get; set; }
    public decimal NettoValue { get; set; }
    public decimal VatValue { get; set; }
    public decimal RetailPriceNetto { get; set; }
    public decimal RetailPriceBrutto { get; set; }
}
