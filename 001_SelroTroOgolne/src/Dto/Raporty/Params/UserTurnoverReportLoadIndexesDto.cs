/*
 * Holds one index row of the user turnover report. TotalLitersCapacity is stored separately from
 * LitersCapacity and Quantity; nothing here computes it from them.
 */
using System;

namespace SelroTro.Ogolne.Dto.Raporty.Params
{
    public class UserTurnoverReportLoadIndexesDto
    {
        public string Index { get; set; }
        public decimal Quantity { get; set; }
        public decimal NetWorth { get; set; }
        public decimal Margin { get; set; }
        public string DocumentNumber { get; set; }
        public DateTime ModificationDate { get; set; }
        public string DocumentIssuer { get; set; }
        public decimal LitersCapacity { get; set; }
        public decimal TotalLitersCapacity { get; set; }
    }
}
