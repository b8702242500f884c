/*
 * One article's partial-inventory record at a localisation in a warehouse and branch: counted and
 * localisation quantities, the difference, FIFO price, timestamps, and who is editing it. The
 * Rem-suffixed texts carry the preferred article identifiers shown during editing.
 */
namespace SelroTro.Ogolne.Models.Inventory
{
    using System;

    public class InventoryPartial
    {
        public string remanent_cz_snapshot { get; }

        public int Id { get; set; }

        public int ArticleId { get; set; }

        public int WarhouseId { get; set; }

        public decimal LocalisationQuantity { get; set; }

        public DateTime CreatedDate { get; set; }

        public int UserId { get; set; }

        public string UserName { get; set; }

        public int BranchId { get; set; }

        public int LocalisationId { get; set; }

        public string LocalisationName { get; set; }

        public DateTime ModifiedDate { get; set; }

        public decimal Difference { get; set; }

        public int RegArticleId { get; set; }

        /// <summary>
        /// Nullable, so a record can carry no edition-mode value at all.
        /// </summary>
        public int? IsInEditionMode { get; set; }

        /// <summary>
        /// Preferowany prefix.
        /// </summary>
        public string PrefRem { get; set; }

        /// <summary>
        /// Preferowany index.
        /// </summary>
        public string IndexRem { get; set; }

        /// <summary>
        /// Preferowany name
        /// </summary>
        public string NameRem { get; set; }

        /// <summary>
        /// Preferowany prefix+index.
        /// </summary>
        public string PrefIndexRem { get; set; }

        /// <summary>
        /// Login edytującego.
        /// </summary>
        public string LoginRem { get; set; }

        /// <summary>
        /// Identyfikator osoby edytującej.
        /// </summary>
        public decimal EditUser { get; set; }

        /// <summary>
        /// Kept as decimal alongside Quantity, both with fractional precision.
        /// </summary>
        public decimal PriceFifo { get; set; }

        public decimal Quantity { get; set; }
    }
}
