/*
 * Report mode selector starting at 1, so the default value of zero is unnamed.
 */
namespace SelroTro.Ogolne.Dto.Raporty;

public enum Tryb
{
    NaPodstawieWz = 1,
    TylkoFaPrzelewowe = 2,
}
