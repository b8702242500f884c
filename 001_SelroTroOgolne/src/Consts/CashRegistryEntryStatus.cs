/*
 * Confirmed or cancelled cash entry. There is no zero member, so the default value is unnamed.
 */
namespace SelroTro.Ogolne.Consts;

public enum CashRegistryEntryStatus
{
    Confirmed = 87,
    Cancelled = 83
}
