/*
 * Single-letter string codes for correction sources. Each letter is distinct, so one code maps to
 * exactly one source.
 */
namespace SelroTro.Ogolne.Consts;

public static class CorrectionSources
{
    public const string Returns = "Z";
    public const string PriceCorrection = "C";
    public const string Complaint = "R";
    public const string ConfirmationOfDelivery = "P";
    public const string Lack = "B";
    public const string Regeneration = "K";
}
