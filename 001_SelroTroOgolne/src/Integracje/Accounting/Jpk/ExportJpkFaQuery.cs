/*
 * Carries export query parameters: a date range, a currency by id and symbol, and a version
 * string.
 */
using System;

namespace SelroTro.Ogolne.Integracje.Accounting.Jpk
{
	public class ExportJpkFaQuery
	{
		public DateTime DateFrom { get; set; }

		public DateTime DateTo { get; set; }

		public int CurrencyId { get; set; }

		public string CurrencySymbol { get; set; }

		public string ExportVersion { get; set; }
	}
}
