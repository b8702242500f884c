/*
 * Draws EAN-13 or UPC-A and Code 128 barcodes for a label onto a Graphics surface.
 */
using System.Drawing;

namespace SelroTro.Ogolne.KodyKreskowe;

public interface IBarcodeGenerator
{
    void GenerateEan13OrUPCACode(PrintingLabel bLabel, Graphics g, PrintOptions po);

    void GenerateCode128(PrintingLabel bLabel, Graphics g, PrintingLabelAdditionalData additional, PrintOptions po);
}
