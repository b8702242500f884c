/*
 * Article price summary holding base and base sales prices, three sale price variants named FIFO,
 * last and average, and a decimal field named Precent.
 */
using System;

namespace SelroTro.Ogolne.Dto.KsztaltowanieCeny
{
    public class PriceDTO
    {
        public int Id { get; set; }
        public int IdOrg { get; set; }
        public string Name { get; set; }
        public string Prefix { get; set; }
        public string Index { get; set; }
        public decimal BaseSalesPrice { get; set; }
        public decimal BasePrice { get; set; }
        public decimal SalesPriceFIFO { get; set; }
        public decimal SalesPriceLast { get; set; }
        public decimal SalesPriceAverage { get; set; }
        public decimal Precent { get; set; }
    }
}
