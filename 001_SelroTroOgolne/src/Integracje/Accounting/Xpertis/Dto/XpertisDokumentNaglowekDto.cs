/*
 * Plain data holder with no logic for one header record; net and VAT amounts travel beside kurs
 * and symbol_waluty, and separate *_waluta_domyslna amounts are carried too, with no conversion
 * between them done here.
 */
using System;

namespace SelroTro.Ogolne.Integracje.Accounting.Xpertis.Dto
{
	public class XpertisDokumentNaglowekDto
	{
		public int id { get; set; }

		public string numer { get; set; }

		public int filia_id { get; set; }

		/// <summary>
		/// Non-nullable DateTime: an unset value stays DateTime.MinValue.
		/// </summary>
		public DateTime data_wystawienia { get; set; }

		public DateTime data_transakcji { get; set; }

		public DateTime termin_platnosci { get; set; }

		public string kontrahent_fiks { get; set; }

		public decimal wartosc_netto { get; set; }

		public decimal wartosc_vat { get; set; }

		public string symbol_waluty { get; set; }

		public decimal kurs { get; set; }

		/// <summary>
		/// A single char, not a string, so consumers compare it with char literals.
		/// </summary>
		public char kontrahent_rodzaj { get; set; }

		/// <summary>
		/// These czy_ fields, MPP and zafiskalizowany are plain strings, not bool; this class
		/// enforces no value set.
		/// </summary>
		public string czy_platnosc_gotowka { get; set; }

		public string czy_platnosc_karta { get; set; }

		public string nr_fakt_dostawcy { get; set; }

		public string numer_dokumentu_korygowanego { get; set; }

		public decimal wartosc_netto_waluta_domyslna { get; set; }

		public decimal wartosc_vat_waluta_domyslna { get; set; }

		public string czy_skonto { get; set; }

		public string MPP { get; set; }

		public string GTU_InvoiceItems { get; set; }

		public string GTU_Invoice { get; set; }

		public string GTU_InvoiceType { get; set; }

		public string rachunek { get; set; }

		public string platnosc_nazwa { get; set; }

		public string zafiskalizowany { get; set; }
	}
}
