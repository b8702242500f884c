/*
 * Sales export data: invoice and correction invoice headers for a date, each paired with a query
 * for one document's aggregated entries by id.
 */
using System;
using SelroTro.Ogolne.Integracje.Accounting.Xpertis.Dto;

namespace SelroTro.Ogolne.Integracje.Accounting.Xpertis.Repositories;

public interface IXpertisInvoiceDtoRepository
{
    XpertisDokumentNaglowekDto[] QueryInvoices(DateTime dateTime);

    XpertisDokumentPozycjaDto[] QueryAggregatedInvoiceEntries(int invoiceId);

    XpertisDokumentNaglowekDto[] QueryCorrectionInvoices(DateTime dateTime);

    XpertisDokumentPozycjaDto[] QueryAggregatedCorrectionInvoiceEntries(int correctionInvoiceId);
}
