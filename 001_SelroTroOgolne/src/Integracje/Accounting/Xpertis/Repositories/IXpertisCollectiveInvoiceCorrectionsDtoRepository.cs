/*
 * Reads collective correction invoice headers for a date, then the aggregated entries of each
 * correction invoice by its id.
 */
using SelroTro.Ogolne.Dto.Raporty;
using SelroTro.Ogolne.Integracje.Accounting.Xpertis.Dto;
using System;

namespace SelroTro.Ogolne.Integracje.Accounting.Xpertis.Repositories;

public interface IXpertisCollectiveInvoiceCorrectionsDtoRepository
{
    XpertisDokumentNaglowekDto[] QueryCollectiveCorrectionInvoices(DateTime dateTime);

    XpertisDokumentPozycjaDto[] QueryAggregatedCollectiveCorrectionInvoiceEntries(int correctionInvoiceId);
}
