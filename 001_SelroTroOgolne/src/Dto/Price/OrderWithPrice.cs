/*
 * Turns an order into two views of its products: pipe-delimited text lines and number-to-net-price
 * pairs.
 */
using System.Collections.Generic;

namespace SelroTro.Ogolne.Dto.Price
{
    public class OrderWithPrice
    {
        public string Guid { get; set; }
        public List<OrderProduct> OrderProducts { get; set; }

        /// <summary>
        /// The first line is GUID|&lt;Guid&gt;|F, followed by one CyveDorNumber|Quantity|Document
        /// line per product, so the list holds products plus one entries. Quantity uses the current
        /// culture's decimal format.
        /// </summary>
        public List<string> GetStringOrder()
        {
            List<string> order = new List<string>();

            order.Add($"GUID|{Guid}|F");

            foreach (OrderProduct x in OrderProducts)
            {
                order.Add($"{x.CyveDorNumber}|{x.Quantity}|{x.Document}");
            }

            return order;
        }

        /// <summary>
        /// Keeps product order and copies only the number and NetPrice, dropping Quantity and
        /// Document.
        /// </summary>
        public List<Price> GetPrices()
        {
            List<Price> prices = new List<Price>();

            foreach (OrderProduct x in OrderProducts)
            {
                prices.Add(new Price()
                {
                    PrefiksIndeks = x.CyveDorNumber,
                    NetPrice = x.NetPrice
                });
            }

            return prices;
        }
    }
}
