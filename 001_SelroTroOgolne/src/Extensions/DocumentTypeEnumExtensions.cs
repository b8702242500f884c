/*
 * Maps each DocumentType value to a display label, mostly a short document code followed by a
 * Polish description. The lookup reads a static dictionary that is filled once, when the class is
 * first used.
 */
using SelroTro.Ogolne.Consts;
using System.Collections.Generic;


namespace SelroTro.Ogolne.Extensions
{
    public static class DocumentTypeEnumExtensions
    {
        public static string GetDocumentTypeSimpleName(this DocumentType documentType)
        {
            if (_DocumentTypeTekst == null)
            {
                return "";
            }
            // The indexer throws KeyNotFoundException for any DocumentType value without an entry,
            // such as an integer cast to the enum that matches no listed member.
            return _DocumentTypeTekst[documentType];
        }

        /// <summary>
        /// Keys must stay unique: a repeated key makes the collection initializer throw while the
        /// static field is initialised, and every later use of the class then fails. Most labels
        /// take the form "code- description", but Braki, Proforma, Unknown and DocumentCanceled
        /// have no code, and a few entries put spaces around the dash.
        /// </summary>
        private static Dictionary<DocumentType, string> _DocumentTypeTekst = new Dictionary<DocumentType, string>()
        {
            { DocumentType.Invoice, "FA- Faktura" },
            { DocumentType.Receipt, "PG- Paragon" },
            { DocumentType.Unknown, "Typ nieznany" },
            { DocumentType.PzW, "PzW- Przyjęcie wewnętrzne" },
            { DocumentType.WydanieZewnetrzneReklamowe, "WzR- Wydanie Zewnętrzne reklamowe" },
            { DocumentType.PzReklamowe, "Pz- Reklamowe" },
            { DocumentType.RwReklamowe, "RwR- Reklamowe" },
            { DocumentType.WydanieZewnetrzneBraki, "WZBrak- Wydanie Zewnętrzne Braki" },
            { DocumentType.ZamianaTowarowa, "ZT- Zmiana towarowa" },
            { DocumentType.KorektaZbiorcza, "FKZ- Korekta Zbiorcza" },
            { DocumentType.PrzyjecieTowaruZPrzesuniecia, "PzM- Przyjęcie towaru z przesunięcia" },
            { DocumentType.PrzyjecieTowaruZKorekty, "PzK- Przyjęcie towaru z korekty" },
            { DocumentType.Braki, "Braki" },                        
            { DocumentType.InvoiceFromSupplier, "PZD- Faktura od dostawcy" },
            { DocumentType.PzImportowe, "Pz- Importowe" },
            { DocumentType.DocumentCanceled, "Dokument Anulowany" },
            { DocumentType.InvoiceCorrection, "FK- Korekta do faktury" },
            { DocumentType.MaterialMovement, "MM- Przesunięcie magazynowe" },
            { DocumentType.NadwyzkaRemanentowa, "PlusR- Nadwyżka remanentowa" },
            { DocumentType.PrzyjecieTowaru,"Pz- Przyjęcie Towaru" },
            { DocumentType.Kasowy, "KP- Dokument kasowy" },
            { DocumentType.GoodsIssue, "Rw- Rozchód wewnętrzny" },
            { DocumentType.ReceiptCorrection, "FP- Zwrot do paragonu" },
            { DocumentType.WydanieZewnetrzneZwrot, "WzD- Wydanie Zewnętrzne zwrot" },
            { DocumentType.WydanieZewnetrzne, "Wz- Wydanie zewnętrzne" },
            { DocumentType.Booking, "Rz- Zarezerwowana sprzedaż" },
            { DocumentType.NiedoborRemanentowy, "MinR- Niedobór remanentowy" },
            { DocumentType.ZwrotDoDostawcy, "Zd- Zwrot do dostawcy" },
            { DocumentType.GoodReceiptPriceCorrection, "DK - Korekta Dostawy" },
            { DocumentType.BonusInvoicePreparation, "FKB - Faktura Bonusowa Przygotowanie" },
            { DocumentType.Proforma, "Proforma" },
        };
    }
}
