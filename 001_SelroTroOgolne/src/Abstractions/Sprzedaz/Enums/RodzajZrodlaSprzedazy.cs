/*
 * Kind of sale source. NieOkreslono is zero, so default or unset values read as it.
 */
namespace SelroTro.Ogolne.Abstractions.Sprzedaz.Enums;

public enum RodzajZrodlaSprzedazy
{
    NieOkreslono = 0,
    ZwyklaSprzedaz = 1,
    Komis = 2
}
