/*
 * Base value of one document entry. It keeps the unit net price, skonto, quantity and VAT rate,
 * and works out the unit prices after skonto. Entry worths are left to subclasses, which choose
 * whether to start from net or from gross.
 */
using System;

namespace SelroTro.Ogolne.Prints.WartoscPozycja
{
    public abstract class ClWartoscPozycja
    {
        protected decimal CenaNetto;

        #region Properties

        public virtual decimal Skonto { get; private set; }

        public virtual decimal CenaNettoZeSkontem
        {
            get { return Math.Round(CenaNetto * (1 - Skonto / 100), 2, MidpointRounding.AwayFromZero); }
        }

        public virtual decimal CenaBruttoZeSkontem
        {
            // Built on the already rounded net price: CenaNetto 10.00 with skonto 3 gives 9.70,
            // and at 23% that gives 11.931, rounded to 11.93.
            get { return Math.Round(CenaNettoZeSkontem * (1 + StawkaVat / 100), 2, MidpointRounding.AwayFromZero); }
        }

        public abstract decimal WartoscNettoZeSkontem { get; }

        public abstract decimal WartoscVatZeSkontem { get; }

        public abstract decimal WartoscBruttoZeSkontem { get; }

        public virtual decimal Ilosc { get; private set; }

        public decimal StawkaVat { get; private set; }

        public string OznaczenieVat { get; private set; }

        public DateTime DataWzGroup { get; private set; }

        #endregion

        protected ClWartoscPozycja(decimal skonto, char rodzajArt, DateTime dataWystawienia, decimal ilosc, decimal stawkaVat, string oznaczenieVat, DateTime dataWzGroup, decimal cenaNetto)

        {
            // The issue date is cut to midnight so the comparison is by day. For rodzajArt 'K'
            // issued on or before this fixed cutoff day, skonto is forced to 0.
            var dataPrzejsciowa = new DateTime(2012, 9, 7);

            if (dataPrzejsciowa.CompareTo(new DateTime(dataWystawienia.Year, dataWystawienia.Month, dataWystawienia.Day, 0, 0, 0)) >= 0 && rodzajArt == 'K')
            {
                skonto = 0;
            }
            Skonto = skonto;
            Ilosc = ilosc;
            StawkaVat = stawkaVat;
            OznaczenieVat = oznaczenieVat;
            DataWzGroup = dataWzGroup;
            CenaNetto = cenaNetto;
        }

        protected ClWartoscPozycja(decimal skonto, decimal ilosc, decimal stawkaVat, decimal cenaNetto)
        {
            Skonto = skonto;
            Ilosc = ilosc;
            StawkaVat = stawkaVat;
            CenaNetto = cenaNetto;
        }

        /// <summary>
        /// Sets only the VAT fields. Skonto, quantity and net price stay 0, so every derived price
        /// and worth is 0.
        /// </summary>
        protected ClWartoscPozycja(string oznaczenieVat, decimal stawkaVat)
        {
            OznaczenieVat = oznaczenieVat;
            StawkaVat = stawkaVat;
        }
    }
}
