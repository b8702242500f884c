/*
 * Plain data holder with no logic: integer kasa_id and filia_id, string numbers and opis, a
 * decimal wartosc and one DateTime, names kept as they stand.
 */
using System;

namespace SelroTro.Ogolne.Integracje.Accounting.Xpertis.Dto
{
	public class XpertisDokumentKasowyDto
	{
		public int kasa_id { get; set; }

		public string numer_raportu_kasowego { get; set; }

		public string numer_dokumentu_kasowego { get; set; }

		public string numer_dokumentu_sprzedazy { get; set; }

		public string opis { get; set; }

		public decimal wartosc { get; set; }

		public string kontrahent_fiks { get; set; }

		public DateTime data_wystawienia_dok_sprzedazy { get; set; }

		public int filia_id { get; set; }
	}
}
