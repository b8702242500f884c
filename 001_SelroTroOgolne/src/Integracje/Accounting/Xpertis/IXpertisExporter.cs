/*
 * Produces one export output for a date; Type names its export area.
 */
using System;

namespace SelroTro.Ogolne.Integracje.Accounting.Xpertis;

public interface IXpertisExporter
{
    XpertisOutput Export(DateTime dateTime);

    XpertisExportType Type { get; }
}
