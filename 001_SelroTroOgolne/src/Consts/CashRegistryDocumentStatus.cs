/*
 * Cash document states; their values equal those of CashRegistryEntryStatus.
 */
namespace SelroTro.Ogolne.Consts;

public enum CashRegistryDocumentStatus
{
    Confirmed = 87,
    Cancelled = 83
}
