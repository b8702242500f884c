/*
 * Block or unblock operation, with None as the zero default.
 */
namespace SelroTro.Ogolne.Models.Inventory;

public enum OperationType
{
    None = 0,
    Block = 1,
    Unblock = 2,
}
