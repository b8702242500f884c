/*
 * Lists active warehouses and checks for terminal-blocked documents, either overall or for one
 * branch.
 */
using SelroTro.Ogolne.Models;

namespace SelroTro.Ogolne.Abstractions.Warehouse;

public interface IWarehouseStatus
{
    WarehouseSimpleDTO[] ReturnAllActiveWarehouses();

    bool IsAnyDocumentsBlockedByTerminal();

    bool IsAnyDocumentsFromBranchBlockedByTerminal(int branchId);
}
