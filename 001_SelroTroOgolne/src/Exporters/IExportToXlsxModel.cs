/*
 * Header texts and cell objects for one exported spreadsheet row.
 */
using System.Collections.Generic;

namespace SelroTro.Ogolne.Exporters;

public interface IExportToXlsxModel
{
    IEnumerable<string> GetHeadersToExportToXlsx();

    IEnumerable<object> GetRowObjectsToExportToXlsx();
}
