/*
 * Plain data holder with no logic: integer id, kasa_id and filia_id, a report number, and two
 * DateTimes.
 */
using System;

namespace SelroTro.Ogolne.Integracje.Accounting.Xpertis.Dto
{
	public class XpertisRaportKasowyDto
	{
		public int id { get; set; }

		public int kasa_id { get; set; }

		public string numer_raportu_kasowego { get; set; }

		public DateTime data_otwarcia { get; set; }

		public DateTime data_zamkniecia { get; set; }

		public int filia_id { get; set; }
	}
}
