/*
 * Numeric document type codes shared across the program, with Unknown as zero and the default.
 * Names mix English and Polish, and the values are neither sequential nor ordered.
 * AssignSourceOfSale takes a list of these to pick goods-receipt types.
 */
namespace SelroTro.Ogolne.Consts;

public enum DocumentType
{
    Unknown = 0,
    PzW = 40,
    Booking = 88,
    KorektaZbiorcza = 64,
    PrzyjecieTowaruZKorekty = 66,
    PrzyjecieTowaruZPrzesuniecia = 65,
    /// <summary>
    /// Holds the same value as RezerwacjaDocelowyTypDokumentu.Faktura.
    /// </summary>
    Invoice = 70,
    Receipt = 71,
    InvoiceCorrection = 75,
    MaterialMovement = 77, //Przesuniecie miedzymagazynowe
    NadwyzkaRemanentowa = 78,
    Kasowy = 81,
    PrzyjecieTowaru = 80,
    GoodsIssue = 82,
    ReceiptCorrection = 84,//Korekta paragonu
    WydanieZewnetrzne = 87,
    NiedoborRemanentowy = 89,
    ZwrotDoDostawcy = 90,
    WydanieZewnetrzneZwrot = 86,
    WydanieZewnetrzneBraki = 57,
    WydanieZewnetrzneReklamowe = 51,
    DocumentCanceled = 74,
    PzReklamowe = 52,
    RwReklamowe = 53,
    PzImportowe = 73,
    Braki = 67,
    InvoiceFromSupplier = 68,
    ZamianaTowarowa = 63,
    GoodReceiptPriceCorrection = 123,
    BonusInvoicePreparation = 125,
    Proforma = 54,
    CzyDataTransakcji = 55,
}
