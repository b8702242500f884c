/*
 * Receipt export data. Unlike the invoice repositories, entries here are aggregated per date
 * rather than per document id, for receipts and receipt corrections alike.
 */
using System;
using SelroTro.Ogolne.Integracje.Accounting.Xpertis.Dto;

namespace SelroTro.Ogolne.Integracje.Accounting.Xpertis.Repositories;

public interface IXpertisReceiptsDtoRepository
{
    XpertisDokumentNaglowekDto[] QueryReceipts(DateTime dateTime);

    XpertisDokumentPozycjaDto[] QueryAggregatedReceiptEntries(DateTime dateTime);

    XpertisDokumentNaglowekDto[] QueryReceiptCorrections(DateTime dateTime);

    XpertisDokumentPozycjaDto[] QueryAggregatedReceiptCorrectionEntries(DateTime dateTime);
}
