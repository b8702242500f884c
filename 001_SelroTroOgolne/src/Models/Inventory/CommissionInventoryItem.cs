/*
 * One commissioned article's counted stock at a localisation, with who counted it and when.
 */
namespace SelroTro.Ogolne.Models.Inventory
{
    using System;

    public class CommissionInventoryItem
    {
        public string ArticleName { get; set; }

        public string Prefix { get; set; }

        public string Index { get; set; }

        public int TotalInventory { get; set; }

        public int ConfirmedInventory { get; set; }

        public string UserName { get; set; }

        public string LocalisationName { get; set; }

        public DateTime? Date { get; set; }

        /// <summary>
        /// Total minus confirmed, so 10 and 7 give 3; the result goes negative when confirmed
        /// exceeds total.
        /// </summary>
        public int InventoryDifference()
        {
            return (this.TotalInventory - this.ConfirmedInventory);
        }
    }
}
