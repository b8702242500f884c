/*
 * Stock of one article in one named warehouse, held as a whole number.
 */
namespace SelroTro.Ogolne.Dto.Artykuly
{
    public class WarehouseStock
    {
        public int ArtId { get; set; }

        public string WarehouseName { get; set; }
        public int Stock { get; set; }
    }
}
