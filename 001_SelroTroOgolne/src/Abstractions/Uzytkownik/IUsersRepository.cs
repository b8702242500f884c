/*
 * Returns users for a branch id as an int-to-string dictionary.
 */
using System.Collections.Generic;

namespace SelroTro.Ogolne.Abstractions.Uzytkownik;

public interface IUsersRepository
{
    Dictionary<int, string> ZwrocUzytkownikow(int filiaId);
}
