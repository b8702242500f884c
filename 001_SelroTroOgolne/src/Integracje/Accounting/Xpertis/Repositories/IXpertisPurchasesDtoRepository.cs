/*
 * Purchase export data: purchase and return-to-supplier invoice headers for a date, each paired
 * with an aggregated-entries query by document id.
 */
using System;
using SelroTro.Ogolne.Integracje.Accounting.Xpertis.Dto;

namespace SelroTro.Ogolne.Integracje.Accounting.Xpertis.Repositories;

public interface IXpertisPurchasesDtoRepository
{
    XpertisDokumentNaglowekDto[] QueryPurchaseInvoices(DateTime dateTime);

    XpertisDokumentPozycjaDto[] QueryAggregatedPurchaseInvoiceEntries(int purchaseInvoiceId);

    XpertisDokumentNaglowekDto[] QueryReturnToSupplierInvoices(DateTime dateTime);

    XpertisDokumentPozycjaDto[] QueryAggregatedReturnToSupplierInvoiceEntries(int returnInvoiceId);
}
