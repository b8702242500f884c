/*
 * Fetches turnover records for one article, filtered by depot, branch and date range.
 */
using System;
using SelroTro.Ogolne.Dto.Dokument;

namespace SelroTro.Ogolne.Abstractions.Sprzedaz;

public interface IDocumentTurnoverRepository
{
    DocumentTurnoverInfoDto[] GetArticleTurnoverInfos(int articleId, int depotId, int branchId, DateTime fromDate, DateTime toDate);
}
