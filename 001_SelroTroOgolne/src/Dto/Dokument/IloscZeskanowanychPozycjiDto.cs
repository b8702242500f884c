/*
 * Pairs a position id with a decimal scanned quantity.
 */
namespace SelroTro.Ogolne.Dto.Dokument
{
    public class IloscZeskanowanychPozycjiDto
    {
        public int PozId { get; set; }
        public decimal ScannedQuantity { get; set; }
    }
}
