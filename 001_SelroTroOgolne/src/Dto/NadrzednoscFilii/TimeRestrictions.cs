/*
 * Four keys paired as Od/Do bounds, with separate weekend variants; the first key is zero.
 */
namespace SelroTro.Ogolne.Dto.NadrzednoscFilii;

public enum TimeRestrictions
{
    ZamowienieOd,
    ZamowienieDo,
    WeekendZamowienieOd,
    WeekendZamowienieDo,
}
