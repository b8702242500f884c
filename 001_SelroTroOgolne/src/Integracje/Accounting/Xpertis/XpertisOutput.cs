/*
 * Bundles four string arrays; the constructor makes each empty, so readers see no null unless a
 * setter assigns one.
 */
namespace SelroTro.Ogolne.Integracje.Accounting.Xpertis
{
	public class XpertisOutput
	{
		public string[] Headers { get; set; }

		public string[] Entries { get; set; }

		public string[] Corrections { get; set; }

		public string[] JpkInvoiceEntries { get; set; }

		public XpertisOutput()
		{
			Headers = new string[0];
			Entries = new string[0];
			Corrections = new string[0];
			JpkInvoiceEntries = new string[0];
		}
	}
}
