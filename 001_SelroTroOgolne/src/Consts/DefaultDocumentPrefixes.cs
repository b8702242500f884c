/*
 * Default prefixes for document kinds. The return-to-supplier prefix is mixed case.
 */
namespace SelroTro.Ogolne.Consts;

public static class DefaultDocumentPrefixes
{
    public const string Invoice = "FA";
    public const string CorrectionInvoice = "FK";
    public const string Receipt = "PG";
    public const string ReceiptCorrection = "CS";
    public const string ReturnToSupplier = "Zd";
}
