/*
 * Keeps an article's available quantity split between its own branch and a main branch, and
 * consumes a requested amount from that split, taking branch stock first. ArtQuantity must be set
 * before either method is called, or the access throws.
 */
namespace SelroTro.Ogolne.Dto.NadrzednoscFilii
{
    public class ArticleAvailability
    {

        public class Quantity
        {
            public int ArticleId { get; set; }
            public decimal Branch { get; set; }
            public decimal MainBranch { get; set; }
        }

        public int OriginalIndex { get; set; }
        public string PrefixIndex { get; set; }
        public int ArticleId { get; set; }
        public int BranchId { get; set; }
        public int WarehouseNumber { get; set; }
        public Quantity ArtQuantity { get; set; }
        public int? MainBranchId { get; set; }
        
        public decimal GetOverallQuantity()
        {
            return ArtQuantity.Branch + ArtQuantity.MainBranch;
        }

        /// <summary>
        /// Takes v from Branch first and only the shortfall from MainBranch. For example, Branch 5,
        /// MainBranch 10 and v 8 leave 0 and 7 and return 0. When v exceeds the combined total,
        /// both drop to zero and -1 signals the shortage.
        /// </summary>
        public int AdjustQuantity(decimal v)
        {
            int adjustment = 0;

            if (ArtQuantity.Branch >= v)
            {
                ArtQuantity.Branch -= v;
            }
            else if (v <= ArtQuantity.Branch + ArtQuantity.MainBranch)
            {
                ArtQuantity.MainBranch -= v - ArtQuantity.Branch;
                ArtQuantity.Branch = 0;
            }
            else
            {
                ArtQuantity.Branch = 0;
                ArtQuantity.MainBranch = 0;
                adjustment = -1;
            }

            return adjustment;
        }
    }
}
