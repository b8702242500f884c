using System.Collections.Generic;
using SelroTro.Ogolne.Dto.CenaBazowa;

namespace SelroTro.Ogolne.Abstractions.BasePrice
{
    /// <summary>
    /// Repository for fetching base prices.
    /// </summary>
    public interface IBasePriceQueryRepository
    {
        /// <summary>
        /// Fetches base price from article configuration.
        /// </summary>
        /// <param name="articleId">Article id.</param>
        /// <returns>Base price for article.</returns>
        decimal GetBasePrice(int articleId);

        /// <summary>
        /// Fetches base price from delivery note article configuration.
        /// </summary>
        /// <param name="articleId">Delivery note position id.</param>
        /// <returns>Base price for article in delivery note position.</returns>
        decimal GetBasePriceFromDeliveryNoteArticle(int articleId);

        /// <summary>
        /// Fetches all base prices from delivery note.
        /// </summary>
        /// <param name="deliveryNoteId">Delivery note id.</param>
        /// <returns>Collection of positions with base price.</returns>
        IEnumerable<DeliveryPositionBasePriceDto> GetAllBasePriceFromDeliveryNote(int deliveryNoteId);
    }
}
