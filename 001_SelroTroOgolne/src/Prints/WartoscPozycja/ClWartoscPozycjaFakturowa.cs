/*
 * Invoice entry whose worths start from net: the rounded unit net after skonto times the quantity,
 * VAT from that rounded net, and gross as their sum. When built as aggregated, Skonto reads 0,
 * which also removes the discount from CenaNettoZeSkontem.
 */
using SelroTro.Ogolne.Prints.WartoscPozycja;
using System;

namespace SelroTro.Ogolne.Prints.WartoscPozycja
{
    public class ClWartoscPozycjaFakturowa : ClWartoscPozycja
    {
        #region Properties

        private readonly bool _isAggregated;

        /// <summary>
        /// Only what the property returns changes; base.Skonto still holds the value passed in, or
        /// 0 under the cutoff rule.
        /// </summary>
        public override decimal Skonto
        {
            get
            {
                if (_isAggregated)
                {
                    return decimal.Zero;
                }
                else
                {
                    return base.Skonto;
                }
            }
        }
        public override decimal WartoscNettoZeSkontem
        {
            // Unit net 9.70 × 3 = 29.10; VAT 29.10 × 23 / 100 = 6.693, rounded to 6.69; gross
            // 35.79.
            get { return Math.Round(CenaNettoZeSkontem * Ilosc, 2, MidpointRounding.AwayFromZero); }
        }

        public override decimal WartoscVatZeSkontem
        {
            get { return Math.Round(WartoscNettoZeSkontem * StawkaVat / 100, 2, MidpointRounding.AwayFromZero); }
        }

        public override decimal WartoscBruttoZeSkontem
        {
            get { return (WartoscNettoZeSkontem + WartoscVatZeSkontem); }
        }

        #endregion

        public ClWartoscPozycjaFakturowa(decimal skonto, char rodzajArt, DateTime dataWystawienia, decimal ilosc, decimal stawkaVat, string oznaczenieVat, DateTime dataWzGroup, decimal cenaNetto, bool isAggregated = false)
            : base(skonto, rodzajArt, dataWystawienia, ilosc, stawkaVat, oznaczenieVat, dataWzGroup, cenaNetto)
        {
            _isAggregated = isAggregated;
        }

        public ClWartoscPozycjaFakturowa(decimal skonto, decimal ilosc, decimal stawkaVat, decimal cenaNetto, bool isAggregated = false)
            : base(skonto, ilosc, stawkaVat, cenaNetto)
        {
            _isAggregated = isAggregated;
        }
    }
}
