/*
 * Carries one document's buyer, period, VAT rate and amounts. Netto, Brutto, VatRate and VatAmount
 * are set independently, and nothing here derives one from another or checks that they agree.
 */
using System;

namespace SelroTro.Ogolne.Dto.Prints
{
    public class DocumentBIDTO
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int TresholdId { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        /// <summary>
        /// Purchaser is a public field, unlike every other member. Code that reflects over
        /// properties only will not see it.
        /// </summary>
        public ContrahentDTO Purchaser;
        /// <summary>
        /// Wartość netto
        /// </summary>
        public decimal Netto { get; set; }
        /// <summary>
        /// Wartość brutto
        /// </summary>
        public decimal Brutto { get; set; }
        public decimal VatRate { get; set; }
        public decimal VatAmount { get; set; }
    }
}
