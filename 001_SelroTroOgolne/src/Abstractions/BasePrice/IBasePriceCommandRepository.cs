using SelroTro.Ogolne.Dto.CenaBazowa;

namespace SelroTro.Ogolne.Abstractions.BasePrice
{
    /// <summary>
    /// Repository for modifying base prices.
    /// </summary>
    public interface IBasePriceCommandRepository
    {
        /// <summary>
        /// Sets base price for article.
        /// </summary>
        void SetArticleBasePrice(int articleId, decimal basePrice);

        /// <summary>
        /// Sets base price for article position in delivery note.
        /// </summary>
        /// <param name="deliveryPositionBasePriceDto">Position base price.</param>
        void SetDeliveryNotePositionBasePrice(DeliveryPositionBasePriceDto deliveryPositionBasePriceDto);

        /// <summary>
        /// Sets article base price from delivery note positions base price.
        /// </summary>
        void SetArticleBasePriceFromDeliveryNotePosition(int deliveryNoteId);
    }
}
