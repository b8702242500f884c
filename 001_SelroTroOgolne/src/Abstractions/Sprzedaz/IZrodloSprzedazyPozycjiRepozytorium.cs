/*
 * Links sale entries to the delivery entries they are sourced from. It can read an entry's source
 * kind and source, link or unlink a quantity, and assign sources in bulk.
 */
using SelroTro.Ogolne.Abstractions.Sprzedaz.Enums;
using SelroTro.Ogolne.Consts;
using SelroTro.Ogolne.Dto.Sprzedaz;
using System.Collections.Generic;

namespace SelroTro.Ogolne.Abstractions.Sprzedaz;

public interface IZrodloSprzedazyPozycjiRepozytorium
{
    RodzajZrodlaSprzedazy ZwrocRodzajZrodlaSprzedazy(int pozycjaDostawyId);

    ZrodloSprzedazyPozycjiDto ZwrocZrodloSprzedazyPozycji(int pozycjaId);

    void AnulujPowiazaniePozycjiZDostawa(int pozycjaId, decimal ilosc);

    void PowiazPozycjeZDostawa(int pozycjaId, decimal ilosc, int value);

    /// <summary>
    /// Takes depot, article, entry and quantity, plus composite and regenerated-article ids and
    /// quantity, and a list of DocumentType values named goodReceiptDocumentTypes.
    /// </summary>
    void AssignSourceOfSale
    (
        int depotId,
        int articleId,
        int entryId,
        decimal quantity,
        int compositeId,
        int assignedDeliveryEntryId,
        int regeneratedArticleId,
        int regeneratedArticleEntryId,
        decimal regeneratedArticleEntryQuantity,
        IEnumerable<DocumentType> goodReceiptDocumentTypes);
}
