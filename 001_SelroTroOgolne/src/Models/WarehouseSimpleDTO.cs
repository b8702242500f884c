/*
 * Warehouse number, name and terminal handler within a branch.
 */
namespace SelroTro.Ogolne.Models
{
    public class WarehouseSimpleDTO
    {
        public int WarehouseNumber { get; set; }

        public string WarehouseName { get; set; }

        public string TerminalHandler { get; set; }

        public int BranchId { get; set; }
    }
}
