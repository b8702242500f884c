/*
 * Row describing a localisation's inventory state for a user, warehouse and branch, with its
 * status stored as a one-letter code. LocalisationStatus() turns the code into the enum value and
 * Translate turns an enum value into display text.
 */
namespace SelroTro.Ogolne.Models.Inventory
{
    using System;

    public class InventoryLocalisationStatus
    {
        public string remanent_cz_lokalizacje;

        public int LocalisationId { get; set; }

        public int UserId { get; set; }

        public int WarehouseId { get; set; }

        public string WarehouseName { get; set; }

        public string LocalisationName { get; set; }

        public string Status { get; set; }

        public int BranchId { get; set; }

        public DateTime Date { get; set; }

        public LocalisationStatus LocalisationStatus()
        {
            // Reading the status changes the object: a null code is stored back as "N" and
            // reported as Uncounted.
            if (this.Status == null)
            {
                this.Status = "N";
            }

            // Codes are upper-cased first, so "a" and "A" both give Active; any other code,
            // including an empty string, gives None.
            switch (this.Status.ToUpper())
            {
                case "A":
                    // Inside this class the bare name in an expression binds to this method, so
                    // the enum members are written fully qualified.
                    return SelroTro.Ogolne.Models.Inventory.LocalisationStatus.Active;
                case "F":
                    return SelroTro.Ogolne.Models.Inventory.LocalisationStatus.Finished;
                case "C":
                    return SelroTro.Ogolne.Models.Inventory.LocalisationStatus.Canceled;
                case "N":
                    return SelroTro.Ogolne.Models.Inventory.LocalisationStatus.Uncounted;
                case "O":
                    return SelroTro.Ogolne.Models.Inventory.LocalisationStatus.Counted;
                default:
                    return SelroTro.Ogolne.Models.Inventory.LocalisationStatus.None;
            }
        }

        /// <summary>
        /// Maps each enum value to its fixed label; None and any undefined value give an empty
        /// string.
        /// </summary>
        public static string Translate(LocalisationStatus status)
        {
            switch (status)
            {
                case SelroTro.Ogolne.Models.Inventory.LocalisationStatus.Active:
                    return "Aktywny";
                case SelroTro.Ogolne.Models.Inventory.LocalisationStatus.Finished:
                    return "Zakończony";
                case SelroTro.Ogolne.Models.Inventory.LocalisationStatus.Canceled:
                    return "Anulowany";
                case SelroTro.Ogolne.Models.Inventory.LocalisationStatus.Uncounted:
                    return "Niepoliczony";
                case SelroTro.Ogolne.Models.Inventory.LocalisationStatus.Counted:
                    return "Policzony";
                default:
                    return string.Empty;
            }
        }
    }
}
