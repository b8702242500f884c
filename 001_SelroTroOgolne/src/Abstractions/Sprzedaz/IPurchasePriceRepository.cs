/*
 * Purchase-price lookups by sale entry, goods-receipt entry or article. QueryAverageForEntry takes
 * a shouldCheckAverage flag alongside the entry id.
 */
namespace SelroTro.Ogolne.Abstractions.Sprzedaz;

public interface IPurchasePriceRepository
{
    decimal QueryEntryPurchasePrice(int entryId);

    decimal QueryPositionPurchasePrice(int entryId);

    decimal QueryForGoodsReceiptEntry(int goodsReceiptEntryId);

    decimal QueryAverageForEntry(int entryId, bool shouldCheckAverage);

    decimal QueryAverageForArticle(int articleId);


}
