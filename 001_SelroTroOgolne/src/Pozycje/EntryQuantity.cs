/*
 * Holds an entry's quantity. When it is linked to a corrected entry with a different quantity,
 * QuantityAfterCorrection gives the difference, so 5 against 8 gives -3; otherwise it gives
 * Quantity.
 */
namespace SelroTro.Ogolne.Pozycje
{
    public class EntryQuantity
    {
        public decimal Quantity { get; }

        public EntryQuantity(decimal quantyity)
        {
            Quantity = quantyity;
        }

        public decimal QuantityAfterCorrection => (CorectedEntry != null && Quantity != CorectedEntry.Quantity) 
            ? (Quantity - CorectedEntry.Quantity) 
            : Quantity; 

        public EntryQuantity CorectedEntry { get; set; }
    }
}
