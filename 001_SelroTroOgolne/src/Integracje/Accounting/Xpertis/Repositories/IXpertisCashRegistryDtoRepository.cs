/*
 * Reads cash data in two steps: the reports for a date, then each report's documents by its id.
 */
using System;
using SelroTro.Ogolne.Integracje.Accounting.Xpertis.Dto;

namespace SelroTro.Ogolne.Integracje.Accounting.Xpertis.Repositories;

public interface IXpertisCashRegistryDtoRepository
{
    XpertisRaportKasowyDto[] QueryCashRegistryReports(DateTime dateTime);

    XpertisDokumentKasowyDto[] QueryCashRegistryReportItems(int cashRegistryId);
}
