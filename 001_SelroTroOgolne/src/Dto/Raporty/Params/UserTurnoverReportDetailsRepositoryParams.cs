/*
 * Holds the filter for the detailed user turnover report: mode, three inclusion switches, user,
 * branch, prefix and a date range. No check ensures that DataOd is not later than DataDo.
 */
using System;

namespace SelroTro.Ogolne.Dto.Raporty.Params
{
    public class UserTurnoverReportDetailsRepositoryParams
    {
        public Tryb Mode { get; set; }
        public bool IncludeUnassignedDeliveryNotes { get; set; }
        public bool IncludeAssignedDeliveryNotes { get; set; }
        public bool IncludeCorrections { get; set; }
        public int UserId { get; set; }
        public int FiliaId { get; set; }
        public string Prefiks { get; set; }
        public DateTime DataOd { get; set; }
        public DateTime DataDo { get; set; }
    }
}
