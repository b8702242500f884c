/*
 * One debt row: dates kept as strings, amounts in document currency and PLN, repayment state,
 * contractor details and the linked shipping and payment data.
 */
namespace SelroTro.Ogolne.Models
{
    public class RaportDebt
    {
        public int DebtID { get; set; }

        public int DocSpID { get; set; }

        public string DebtNumber { get; set; }

        public string DeadlineDate { get; set; }

        public bool Repaid { get; set; }

        public string Import { get; set; }

        public string TypeW { get; set; }

        public string RepaidDate { get; set; }

        public string CreateDate { get; set; }

        public string NumberSP { get; set; }

        public string Comments { get; set; }

        public decimal PLNValue { get; set; }

        public decimal Value { get; set; }

        public string KontShot { get; set; }

        public string KontFiks { get; set; }

        public int KontID { get; set; }

        public string KontNip { get; set; }

        public decimal RepaidValue { get; set; }

        public string SupplierFvNr { get; set; }

        public int FiliaID { get; set; }

        public int IDCumulative { get; set; }

        public decimal RepaidValuePLN { get; set; }

        public string ShippingNumber { get; set; }

        public int NrPaymentMethod { get; set; }

        /// <summary>
        /// The explicit zeros equal decimal's default, so Netto and Vat start at 0 either way.
        /// </summary>
        public decimal Netto { get; set; } = 0;

        public decimal Vat { get; set; } = 0;

        public string Type { get; set; }
    }
}
