/*
 * Writes model sequences to CSV or XLSX files. Each format has a plain variant and a
 * confirming-message variant, and the optional header and summary lines default to null.
 */
using System.Collections.Generic;

namespace SelroTro.Ogolne.Exporters;

public interface IExporter
{
    void ExportToCsv(IEnumerable<IExportToCsvModel> exportModels, string fileName, IEnumerable<string> Header = null, IEnumerable<string> Summary = null);

    void ExportToCsvWithConfirmingCommunicate(IEnumerable<IExportToCsvModel> exportModels, string fileName, IEnumerable<string> Header = null, IEnumerable<string> Summary = null);

    /// <summary>
    /// XLSX export also takes a document title, which CSV export does not.
    /// </summary>
    void ExportToXlsx(IEnumerable<IExportToXlsxModel> exportModels, string fileName, string titleOfDocument, IEnumerable<string> Header = null, IEnumerable<string> Summary = null);

    void ExportToXlsxWithConfirmingCommunicate(IEnumerable<IExportToXlsxModel> exportModels, string fileName, string titleOfDocument, IEnumerable<string> Header = null, IEnumerable<string> Summary = null);
}
