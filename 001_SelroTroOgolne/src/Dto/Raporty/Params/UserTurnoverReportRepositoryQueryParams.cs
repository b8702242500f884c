/*
 * Holds the filter for the user turnover report query. The fields match
 * UserTurnoverReportDetailsRepositoryParams by type, minus Prefiks. Nothing here orders or checks
 * the dates.
 */
using System;

namespace SelroTro.Ogolne.Dto.Raporty.Params
{
    /// <summary>Parametry filtra raportu obrotu użytkownika (Dto.Raporty.Params).</summary>
    public class UserTurnoverReportRepositoryQueryParams
    {
        public int UserId { get; set; }

        public int FiliaId { get; set; }

        public Tryb Tryb { get; set; }

        public bool WzNieprzypisane { get; set; }

        public bool WzPrzypisane { get; set; }

        public bool Korekty { get; set; }

        public DateTime DateFrom { get; set; }

        public DateTime DateTo { get; set; }
    }
}
