/*
 * Pairs a branch id with a TimeSpan for one TimeRestrictions entry.
 */
namespace SelroTro.Ogolne.Dto.NadrzednoscFilii
{
    public class BranchOrderTimes
    {
        public TimeRestrictions RestrictionName { get; set; }
        public System.TimeSpan Time { get; set; }
        public int BranchId { get; set; }
    }
}
