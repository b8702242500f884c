/*
 * Print settings: a logo string, three images as byte arrays, and a flag stored as a char where
 * only 'T' reads as true.
 */
namespace SelroTro.Ogolne.Dto.Prints
{
    public class PrintsSettingsDTO
    {
        public string logo { get; set; }
        public byte[] logoKrd { get; set; }
        public byte[] logoBarCode { get; set; }
        public byte[] logoQRKsef { get; set; }
        public char WydrukFaBezPodzialuNaDostawyProxy { get; set; }
        public bool WydrukFaBezPodzialuNaDostawy{ get { return this.WydrukFaBezPodzialuNaDostawyProxy == 'T'; } }
    }
}
