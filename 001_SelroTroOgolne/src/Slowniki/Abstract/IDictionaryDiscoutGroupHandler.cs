/*
 * Lists, finds, edits and adds discount group units. Name lookup also outputs a profile number,
 * and Edit is overloaded for units and for unit names.
 */
using System.Collections.Generic;
using SelroTro.Ogolne.Slowniki.Models;

namespace SelroTro.Ogolne.Slowniki.Abstract;

public interface IDictionaryDiscoutGroupHandler
{
    List<DiscoutGroupsUnit> GetAll();

    List<DiscoutGroupsUnit> GetPositionByDiscoutName(string discoutName, out int profileNo);

    void Edit(DiscoutGroupsUnit position);

    void Edit(DiscoutGroupUnitName position);

    void SaveNew(DiscoutGroupsUnit position);
}
