/*
 * Receipt entry whose worths start from gross: the rounded unit gross times the quantity, net
 * backed out of that gross, and VAT as the difference. This way net plus VAT always equals gross.
 */
using System;
using SelroTro.Ogolne.Prints.WartoscPozycja;

namespace SelroTro.Ogolne.Prints.WartoscPozycja
{
    public class ClWartoscPozycjaParagonowa : ClWartoscPozycja
    {
        #region Properties

        public override decimal WartoscNettoZeSkontem
        {
            // Gross 11.93 × 3 = 35.79; 35.79 / 1.23 = 29.0975…, rounded to 29.10; VAT is then
            // 6.69. Each read recomputes the whole chain.
            get { return Math.Round(WartoscBruttoZeSkontem / (1 + StawkaVat / 100), 2, MidpointRounding.AwayFromZero); }
        }

        public override decimal WartoscVatZeSkontem
        {
            get { return WartoscBruttoZeSkontem - WartoscNettoZeSkontem; }
        }

        public override decimal WartoscBruttoZeSkontem
        {
            get { return Math.Round(CenaBruttoZeSkontem * Ilosc, 2, MidpointRounding.AwayFromZero); }
        }

        #endregion

        public ClWartoscPozycjaParagonowa(decimal skonto, char rodzajArt, DateTime dataWystawienia, decimal ilosc, decimal stawkaVat, string oznaczenieVat, DateTime dataWzGroup, decimal cenaNetto)
            : base(skonto, rodzajArt, dataWystawienia, ilosc, stawkaVat, oznaczenieVat, dataWzGroup, cenaNetto)
        {
        }

        public ClWartoscPozycjaParagonowa(decimal skonto, decimal ilosc, decimal stawkaVat, decimal cenaNetto)
            : base(skonto, ilosc, stawkaVat, cenaNetto)
        {
        }
    }
}
