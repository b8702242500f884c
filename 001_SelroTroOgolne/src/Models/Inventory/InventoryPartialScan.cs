/*
 * One scan of an article at a localisation by a user, with its quantity and time, plus display
 * texts for the article, localisation and user joined alongside the identifiers.
 */
namespace SelroTro.Ogolne.Models.Inventory
{
    using System;

    public class InventoryPartialScan
    {
        public string remanent_cz_skan { get; set; }

        public int IpsId { get; set; }

        public int ArticleId { get; set; }

        public int LocalisationId { get; set; }

        public int UserId { get; set; }

        /// <summary>
        /// Decimal, so a scan can record a fractional quantity.
        /// </summary>
        public decimal Quantity { get; set; }

        public DateTime CreatedDate { get; set; }

        /// <summary>
        /// nazwa artykułu
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Lokalizacja
        /// </summary>
        public string LocalisationName { get; set; }

        /// <summary>
        /// Prefix
        /// </summary>
        public string Prefiks { get; set; }

        /// <summary>
        /// Index
        /// </summary>
        public string Index { get; set; }

        /// <summary>
        /// Nazwa artykułu
        /// </summary>
        public string NameA { get; set; }

        /// <summary>
        /// Użytkownik
        /// </summary>
        public string UserName { get; set; }
    }
}
