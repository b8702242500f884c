/*
 * Whether a cash report is open or closed, stored as numeric codes.
 */
namespace SelroTro.Ogolne.Consts;

public enum CashRegistryReportStatus
{
    Open = 79,
    Closed = 90
}
