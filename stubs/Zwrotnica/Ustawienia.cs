// Stand-in for the client of the product's data server (SelroTro.Zwrotnica), which can't be had
// here: its members work on one in-memory store (MagazynDanych).
namespace SelroTro.Zwrotnica
{
    public class Ustawienia
    {
        /// <summary>
        /// Key of the setting "works off the network" (ZWInne.OdczytajWartoscUstawienia).
        /// </summary>
        public static string PracPoza = "PracPoza";
    }
}
