/*
 * Holds one print line of a WZ document.
 */
namespace SelroTro.Ogolne.Dto.Prints
{
    public class DocumentWzPositionDTO
    {
        public int PositionId { get; set; }
        public int Lp { get; set; }
        public string Name { get; set; }
        public string Index { get; set; }
        public string Prefiks { get; set; }
        public string PrefiksIndeks { get; set; }
        public string PKWiU { get; set; }
        public string NrStorage { get; set; }
        public int Amount { get; set; }
        public string UnitMeasure { get; set; }
        /// <summary>
        /// Prices and values come in pairs: a string for display and a decimal for calculation
        /// (NettoPrice/NettoPriceDecimal, BruttoValue/BruttoValueDecimal,
        /// RetailPrice/RetailPriceDecimal). Nothing links the two halves of a pair, so the caller
        /// must set both and keep them in step.
        /// </summary>
        public string NettoPrice { get; set; }
        public decimal NettoPriceDecimal { get; set; }
        public decimal VatRate { get; set; }
        public string VatRateMark { get; set; }
        public string BruttoValue { get; set; }
        public decimal BruttoValueDecimal { get; set; }
        public string RetailPrice { get; set; }
        public decimal RetailPriceDecimal { get; set; }
        public string NZW { get; set; }
        public string Delivery { get; set; }
        public string Expect { get; set; }
        public string DutyTariff { get; set; }
    }
}
