/*
 * Whether a correction changes quantity (1) or price (2).
 */
namespace SelroTro.Ogolne.Consts;

public enum CorrectionType
{
    QuantityCorrection = 1,
    PriceCorrection = 2
}
