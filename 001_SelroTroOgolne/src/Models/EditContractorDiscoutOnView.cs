/*
 * View row for one contractor discount group, holding the displayed discount text, minimum-margin
 * settings and who last changed the value. UpdateDiscout overwrites the row from edited values and
 * marks it as edited, choosing the text colour by whether the discount is individual.
 * IsEqualOrChild decides which rows an edit applies to, by comparing the four parts of
 * DiscoutGroupPosition.
 */
namespace SelroTro.Ogolne.Models
{
    using System;
    using System.Drawing;

    public class EditContractorDiscoutOnView
    {
        public string DiscoutGroupName { get; set; }

        public Tuple<int, int, int, int> DiscoutGroupPosition { get; set; }

        public string DiscoutValue { get; set; }

        public string StandardDiscoutValue { get; set; }

        public bool MinMarginControl { get; set; }

        public decimal? MinMarginValue { get; set; }

        public decimal? PreviousDiscountPercentageValue { get; set; }

        public DateTime? DateOfLastChangeToDiscountGroupValue { get; set; }

        public int? UserWhoMadeChangeToDiscountGroupValueId { get; set; }

        public string UserWhoMadeLastChangeToDiscountGroupSurnameName { get; set; }

        public Color ForeColor { get; set; }

        public bool EditedPosition { get; set; }

        /// <summary>
        /// This is where we want the Value of the contractor discount group to be taken from
        /// </summary>
        public bool IndividualDiscout { get; set; }

        public bool ForAllSubgroups { get; set; }

         /// <summary>
         /// Copies every argument onto the row, but takes the discount value only for individual
         /// discounts; either way EditedPosition ends up true.
         /// </summary>
         public void UpdateDiscout(
           bool individualDiscout,
           decimal contractorDiscoutValue,
           decimal? minMarginValue,
           bool contractorMinMarginControl,
           bool forAllSubgroups,
           decimal? previousDiscountGroupValue,
           DateTime? dateOfLastChangeToDiscountGroupValue,
           int? userWhoMadeChangeToDiscountGroupValueId,
           string userWhoMadeLastChangeToDiscountGroupSurnameName)
        {
            if (individualDiscout)
            {
                // The format keeps two decimals under the current culture, e.g. 5 becomes "5.00",
                // or "5,00" under a comma-decimal culture.
                this.DiscoutValue = contractorDiscoutValue.ToString("##0.00");
                this.ForeColor = Color.Black;
            }
            else
            {
                // A non-individual row shows no value and ignores contractorDiscoutValue entirely.
                this.DiscoutValue = string.Empty;
                this.ForeColor = Color.Green; 
            }

            this.MinMarginValue = minMarginValue;
            this.IndividualDiscout = individualDiscout;
            this.ForAllSubgroups = forAllSubgroups;
            this.MinMarginControl = contractorMinMarginControl;
            this.PreviousDiscountPercentageValue = previousDiscountGroupValue;
            this.DateOfLastChangeToDiscountGroupValue = dateOfLastChangeToDiscountGroupValue;
            this.UserWhoMadeChangeToDiscountGroupValueId = userWhoMadeChangeToDiscountGroupValueId;
            this.UserWhoMadeLastChangeToDiscountGroupSurnameName =
                userWhoMadeLastChangeToDiscountGroupSurnameName;
            this.EditedPosition = true;
        }

        /// <summary>
        /// With forAll, a row matches when the edited position has Item4 equal to 0 and the same
        /// Item1, and every non-zero Item2 or Item3 of the edited position equals this row's;
        /// without forAll it matches only the very same object.
        /// </summary>
        public bool IsEqualOrChild(EditContractorDiscoutOnView edited, bool forAll)
        {
            bool x = false;
            if (forAll)
            {
                // Only the edited row's Item4 is checked, so this row's Item4 may be anything.
                if (edited.DiscoutGroupPosition.Item4 == 0
                    && edited.DiscoutGroupPosition.Item1 == this.DiscoutGroupPosition.Item1)
                {
                    if (edited.DiscoutGroupPosition.Item2 == 0 && edited.DiscoutGroupPosition.Item3 == 0)
                    {
                        // For example, edited (5,0,0,0) matches every row whose Item1 is 5.
                        x = true;
                    }
                    else if (this.DiscoutGroupPosition.Item2 == edited.DiscoutGroupPosition.Item2
                        && edited.DiscoutGroupPosition.Item3 == 0)
                    {
                        // Edited (5,2,0,0) matches (5,2,7,3) but not (5,3,7,3).
                        x = true;
                    }
                    else if (this.DiscoutGroupPosition.Item3 == edited.DiscoutGroupPosition.Item3
                        && edited.DiscoutGroupPosition.Item2 == 0)
                    {
                        x = true;
                    }
                    else if (this.DiscoutGroupPosition.Item2 == edited.DiscoutGroupPosition.Item2
                        && this.DiscoutGroupPosition.Item3 == edited.DiscoutGroupPosition.Item3)
                    {
                        x = true;
                    }
                }
            }
            else
            {
                // The class does not override Equals, so this is reference identity.
                x = this.Equals(edited);
            }

            return x;
        }
    }
}
