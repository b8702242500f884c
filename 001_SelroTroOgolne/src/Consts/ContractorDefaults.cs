/*
 * Holds the contractor code used by default for receipts, as a compile-time const copied into
 * callers.
 */
namespace SelroTro.Ogolne.Consts
{
    public class ContractorDefaults
    {
        public const string ReceiptDefaultContractor = "DETAL";
    }
}
