/*
 * Contractor origin kind. Unknown is zero, so unset values read as it.
 */
namespace SelroTro.Ogolne.Consts;

public enum ContractorKind
{
    Unknown = 0,
    SelroTro = 78,
    BraneMexClient = 84
}
