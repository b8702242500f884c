/*
 * Cash document direction, deposit or credit, stored as non-sequential numeric codes.
 */
namespace SelroTro.Ogolne.Consts;

public enum CashRegistryDocumentTypes
{
    Deposit = 80,
    Credit = 87
}
