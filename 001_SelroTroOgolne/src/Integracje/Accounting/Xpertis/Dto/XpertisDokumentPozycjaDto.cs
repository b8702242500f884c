/*
 * Plain data holder with no logic and no id of its own, only numer_faktury and filia_id, alongside
 * decimal procent_vat, netto, brutto and kurs values and string fields.
 */
using System;

namespace SelroTro.Ogolne.Integracje.Accounting.Xpertis.Dto
{
	public class XpertisDokumentPozycjaDto
	{
		public string numer_faktury { get; set; }

		public int filia_id { get; set; }

		public decimal procent_vat { get; set; }

		public decimal wartosc_netto { get; set; }

		public decimal wartosc_brutto { get; set; }

		public decimal kurs { get; set; }

		public string symbol_waluty { get; set; }

		public DateTime data_wystawienia { get; set; }

		public string czy_platnosc_karta { get; set; }

		public string nr_fakt_dostawcy { get; set; }

		public string sposob_przeliczania { get; set; }
	}
}
