/*
 * Declares a class with no members of its own, so its instances carry no data.
 */
namespace SelroTro.Ogolne.Dto.Sprzedaz
{
    public class ZrodloSprzedazyPozycjiDto
    {
    }
}
