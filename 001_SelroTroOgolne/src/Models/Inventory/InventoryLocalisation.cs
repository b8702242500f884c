/*
 * Links a localisation to a user with a status from the inventory LocalisationStatus enum and a
 * creation time.
 */
namespace SelroTro.Ogolne.Models.Inventory
{
    using System;

    public class InventoryLocalisation
    {
        public string remanent_cz_lokalizacje { get; }

        public int Id { get; set; }

        public int LocalizationId { get; set; }

        public int UserId { get; set; }

        public LocalisationStatus Status { get; set; }

        public DateTime CreatedDate { get; set; }
    }
}
