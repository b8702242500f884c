/*
 * Pairs a free annotation text with its symbol, both plain strings.
 */
namespace SelroTro.Ogolne.Dto.Prints
{
    public class DocumentAnnotationDTO
    {
        public string Tekst { get; set; }
        public string Symbol { get; set; }
    }
}
