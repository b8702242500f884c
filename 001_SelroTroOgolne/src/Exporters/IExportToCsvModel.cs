/*
 * A CSV row model: a header line, with the row text supplied through ToString.
 */
namespace SelroTro.Ogolne.Exporters;

public interface IExportToCsvModel
{
    string GetHeadersToExportToCsv();

    string ToString();
}
