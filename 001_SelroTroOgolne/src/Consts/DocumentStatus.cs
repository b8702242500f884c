/*
 * Document state codes. There is no zero member, so default(DocumentStatus) is unnamed.
 */
namespace SelroTro.Ogolne.Consts;

public enum DocumentStatus
{
    Confirmed = 87,
    Draft = 90,
    Cancelled = 83,
}
