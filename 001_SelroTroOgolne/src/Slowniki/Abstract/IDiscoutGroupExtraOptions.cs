/*
 * Per-contractor options on discount group positions: list positions with their for-all mark,
 * toggle that mark for one position and profile, and set the profile number on all fields.
 */
using System.Collections.Generic;
using SelroTro.Ogolne.Slowniki.Models;
using static SelroTro.Ogolne.Slowniki.Models.DiscoutGroupsUnit;

namespace SelroTro.Ogolne.Slowniki.Abstract;

public interface IDiscoutGroupExtraOptions
{
    List<DiscoutGroupOption> GetAllPositionsWithMarkedForAllOption(int contractorId);

    bool UpdateContractorForAllField(int contractorId, DiscoutGroupPosition dgp, int profileNo, bool isOn);

    void UpdateProfileNoForAllFields(int contractorId, int profileNo);
}
