/*
 * Lazily builds and caches a map from print kinds to the Polish labels used for proforma
 * printouts. Each call returns the same dictionary instance, so any change a caller makes to it is
 * seen by every later caller.
 */
using System.Collections.Generic;

namespace SelroTro.Ogolne.Consts
{
    /// <summary>
    /// Rodzaj cen w wydrukach
    /// </summary>
    public static class DocumentPrintKindProforma
    {
        private static Dictionary<DocumentPrintKind, string> _printKindProforma;
        public static Dictionary<DocumentPrintKind, string> GetDictionary()
        {
            if (_printKindProforma == null)
            {
                // Only six kinds are mapped. Reading any other kind through the indexer throws
                // KeyNotFoundException, while TryGetValue returns false.
                _printKindProforma = new Dictionary<DocumentPrintKind, string>();
                _printKindProforma[DocumentPrintKind.WithoutPrices] = "Bez cen";
                _printKindProforma[DocumentPrintKind.PricesWithDiscount] = "Cena rabat";
                _printKindProforma[DocumentPrintKind.RetailPrices] = "Cena detal";
                _printKindProforma[DocumentPrintKind.RetailPricesWithDiscount] = "Rabat / Detal";
                _printKindProforma[DocumentPrintKind.Ask] = "Pytaj";
                _printKindProforma[DocumentPrintKind.NoPrint] = "Brak wydruku";
            }

            return _printKindProforma;
        }
    }
}
