/*
 * Whether sale document prices are derived from net or gross values.
 */
namespace SelroTro.Ogolne.Consts;

public enum PricesConversionMethodForSaleDocument
{
    FromNet = 70,
    FromGross = 71,
}
