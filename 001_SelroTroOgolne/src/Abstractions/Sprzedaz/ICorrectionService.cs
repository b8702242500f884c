/*
 * Correction contract: each method corrects one entry of a corrected document within a correction
 * document, either by quantity or by unit price, and returns an EntryCorrectionDto.
 */
using SelroTro.Ogolne.Dto.Sprzedaz;

namespace SelroTro.Ogolne.Abstractions.Sprzedaz;

public interface ICorrectionService
{
    EntryCorrectionDto CorrectEntryQuantity
    (
        int correctionDocumentId,
        int correctedDocumentId,
        int correctedEntryId,
        decimal quantity,
        bool recalculateExchangeRate,
        bool sumDocument
    );


    /// <summary>
    /// Same shape as CorrectEntryQuantity, but sets a new unit price instead of a quantity.
    /// </summary>
    EntryCorrectionDto CorrectEntryPrice(
        int correctionInvoiceId,
        int correctedInvoiceId,
        int entryId,
        decimal unitPrice,
        bool recalculateExchangeRate,
        bool sumDocument);
}
