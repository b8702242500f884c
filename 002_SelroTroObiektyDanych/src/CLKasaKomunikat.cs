/*
 * Result of a cash check: Status allows it, Komunikat explains refusal.
 */
namespace SelroTro.ObiektyDanych
{
    public class CLKasaKomunikat
    {
        public CLKasaKomunikat()
        { }

        public bool Status { get; set; }

        public string Komunikat { get; set; }
    }
}
