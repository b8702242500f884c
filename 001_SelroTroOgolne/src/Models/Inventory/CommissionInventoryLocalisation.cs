/*
 * One localisation's counting status and assigned user within a named warehouse.
 */
namespace SelroTro.Ogolne.Models.Inventory
{
    public class CommissionInventoryLocalisation
    {
        public int LocalisationID { get; set; }

        public string LocalisationName { get; set; }

        public string WarehouseName { get; set; }

        public string Status { get; set; }

        public int UserID { get; set; }
    }
}
