/*
 * Single query returning one FiliaDto through ZwrocCentrale; it takes no arguments.
 */
using SelroTro.Ogolne.Dto.Slowniki;

namespace SelroTro.Ogolne.Abstractions.Slowniki;

public interface IFiliaRepozytorium
{
    FiliaDto ZwrocCentrale();
}
