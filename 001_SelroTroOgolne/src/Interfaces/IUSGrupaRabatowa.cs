/*
 * Reads discount group data for articles and reassigns an article's group, either by view key, by
 * four component ids, or by a single group number.
 */
using System.Collections.Generic;
using SelroTro.Ogolne.Models;
using static SelroTro.Ogolne.Slowniki.Models.DiscoutGroupsUnit;

namespace SelroTro.Ogolne.Interfaces;

public interface IUSGrupaRabatowa
{
    List<USGrupaRabatowaOnView> GetArticleGroups();

    /// <summary>
    /// basPrice is optional and defaults to -1m when omitted.
    /// </summary>
    DiscoutGroupPosition GetPositionForArticleById(int articleId, decimal basPrice = -1m);

    bool ChangeArticleDiscoutGroup(USGrupaRabatowaOnView key, int art_id);

    bool ChangeArticleDiscoutGroup(int dg, int sg, int rot, int pi, int art_id);

    bool ChangeArticleDiscoutGroup(int newDiscoutGroup, int art_id);

    List<KeyValuePair<string, int>> GetStandardArticleGroups();

    int GetStandardPositionForArticleById(int articleId);

}
