/*
 * Value-type pair of a branch name and identifier.
 */
namespace SelroTro.Ogolne.Models.Inventory
{
    public struct InventoryVerificationBranch
    {
        public string BranchName { get; set; }

        public int BranchId { get; set; }
    }
}
