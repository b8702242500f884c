/*
 * Localisation with full name and two double-valued totals.
 */
namespace SelroTro.Ogolne.Models
{
    public class LocalisationExpandedDTO
    {
        public int LocalisationID { get; set; }

        public string FullName { get; set; }

        public double LocalisationValue { get; set; }

        public double WarehouseValue { get; set; }
    }
}
