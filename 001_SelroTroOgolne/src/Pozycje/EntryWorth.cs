/*
 * Net, gross and VAT values of one document entry, computed once by the supplied calculator from
 * quantity and unit price. When CorrectedEntry is set, the AfterCorrection properties return this
 * entry's value minus the corrected entry's, which is what totals sum.
 */
namespace SelroTro.Ogolne.Pozycje
{
    public class EntryWorth
    {
        public EntryWorth(
            EntryUnitPrice unitPrice,
            decimal quantity,
            ICalculateEntryWorth entryWorthCalculator)
        {
            // The VAT rate comes from the unit price, while all three amounts come from the
            // calculator.
            var worth = entryWorthCalculator.Calculate(quantity, unitPrice);
            this.PercentVat = unitPrice.PercentVat;
            this.NetWorth = worth.NetWorth;
            this.GrossWorth = worth.GrossWorth;
            this.VatWorth = worth.VatWorth;
        }

        public decimal PercentVat { get; }

        public EntryWorth CorrectedEntry { get; set; }

        public decimal NetWorth { get; }

        public decimal GrossWorth { get; }

        public decimal VatWorth { get; }

        public decimal VatWorthAfterCorrection
        {
            get
            {
                if (this.CorrectedEntry != null)
                {
                    // For example VAT 23 against a corrected entry's 18.40 gives 4.60; without a
                    // corrected entry the plain value is returned.
                    return this.VatWorth - this.CorrectedEntry.VatWorth;
                }

                return this.VatWorth;
            }
        }

        public decimal NetWorthAfterCorrection
        {
            get
            {
                if (this.CorrectedEntry != null)
                {
                    return this.NetWorth - this.CorrectedEntry.NetWorth;
                }

                return this.NetWorth;
            }
        }

        public decimal GrossWorthAfterCorrection
        {
            get
            {
                if (this.CorrectedEntry != null)
                {
                    return this.GrossWorth - this.CorrectedEntry.GrossWorth;
                }

                return this.GrossWorth;
            }
        }
    }
}
