/*
 * Five sequential states starting from zero; Nie_otwarty is the default.
 */
namespace SelroTro.Ogolne.Models;

public enum StatusZwrotu
{
    Nie_otwarty = 0,
    Otwarty = 1,
    W_trakcie = 2,
    Zamkniety = 3,
    Anulowany = 4
}
