/*
 * An immutable unit price that works out the skonto-discounted net and its gross once, in the
 * constructor. The gross is built from the already rounded discounted net, not from NetPrice.
 */
namespace SelroTro.Ogolne.Pozycje
{
    public class EntryUnitPrice
    {
        public EntryUnitPrice(decimal netPrice, decimal percentVat, decimal skonto = 0)
        {
            NetPrice = netPrice;
            PercentVat = percentVat;
            Skonto = skonto;

            NetPriceAfterSkonto = EntryCalculatorHelpers.ApplySkonto(netPrice, skonto);
            GrossPriceAfterSkonto = EntryCalculatorHelpers.CalculateGross(NetPriceAfterSkonto, PercentVat);
        }

        public decimal NetPrice { get; }

        public decimal PercentVat { get; }

        public decimal Skonto { get; }

        public decimal NetPriceAfterSkonto { get; }

        public decimal GrossPriceAfterSkonto { get; }
    }


}
