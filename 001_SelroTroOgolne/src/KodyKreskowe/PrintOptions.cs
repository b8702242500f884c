/*
 * Value-type bundle of two text flags and a printer name; as a struct, each assignment copies it.
 */
namespace SelroTro.Ogolne.KodyKreskowe
{
	public struct PrintOptions
	{
		public bool PriceText;

		public bool LocalisationText;

		public string PrinterName;

		public PrintOptions(bool priceText, bool localisationText, string printerName)
		{
			PriceText = priceText;
			LocalisationText = localisationText;
			PrinterName = printerName;
		}
	}
}
