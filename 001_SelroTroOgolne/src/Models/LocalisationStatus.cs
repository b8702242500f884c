/*
 * Per-article row comparing warehouse, WZ, RZ and localisation quantities, all doubles.
 */
namespace SelroTro.Ogolne.Models
{
    public class LocalisationStatus
    {
        public string Index { get; set; }

        public string Prefix { get; set; }

        public string Name { get; set; }

        public double WarehouseQty { get; set; }

        public double WZ { get; set; }

        public double RZ { get; set; }

        public double LocalisationQty { get; set; }

        public int ArticleID { get; set; }
    }
}
