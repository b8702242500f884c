/*
 * Edits the discount group dictionary by position type: it saves a new position based on a parent,
 * removes a position, and reads values per profile as positions paired with int-decimal pairs.
 */
using System;
using System.Collections.Generic;
using SelroTro.Ogolne.Slowniki.Models;
using static SelroTro.Ogolne.Slowniki.Models.DiscoutGroupsUnit;

namespace SelroTro.Ogolne.Slowniki.Abstract;

public interface IDictionaryDiscoutGroupExtensions
{
    bool SaveNewBasedOnParentValue(object additionalData, DictionaryPositionType positionType, DiscoutGroupPosition parent);

    bool RemoveDiscoutGroupFromDictionary(DiscoutGroupPosition id, DictionaryPositionType positionType);

    List<Tuple<DiscoutGroupPosition, KeyValuePair<int, decimal>>> GetValuesFrom_slowniki_grupy_rabatowe(int profileId);
}
