/*
 * Localisation identifier and name with its warehouse name.
 */
namespace SelroTro.Ogolne.Models
{
    public class LocalisationDTO
    {
        public string WarehouseName { get; set; }

        public int LocalisationId { get; set; }

        public string LocalisationName { get; set; }
    }
}
