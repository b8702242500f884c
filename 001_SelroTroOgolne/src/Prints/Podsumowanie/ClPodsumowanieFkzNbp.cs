/*
 * Wraps an invoice summary together with exchange-rate data (rate, table, invoice number, rate
 * date) and amounts converted to PLN. An object is filled either from invoice lines through
 * DajPodsumowanie, or by merging several such objects through DajPosumowanie.
 * ClFactoryPodsumowanie uses the four-argument constructor for the first case and the
 * parameterless one for the second.
 */
using System;
using System.Linq;

namespace SelroTro.Ogolne.Prints.Podsumowanie
{
    public class ClPodsumowanieFkzNbp
    {
        public DateTime DataKursu { get; private set; }
        public string Tabela { get; private set; }
        public string NumerFa { get; private set; }
        public ClPodsumowanie Podsumowanie { get; private set; }
        public decimal Kurs { get; private set; }
        /// <summary>
        /// The PLN amounts stay at 0 until a calculation sets them.
        /// </summary>
        public decimal WartoscNettoPln { get; set; }
        public decimal WartoscVatPln { get; set; }
        public decimal WartoscBruttoPln { get; set; }


        public ClPodsumowanieFkzNbp(){}

        public ClPodsumowanieFkzNbp(decimal kurs, string numerFa, string tabela, DateTime dataKursu)
        {
            Kurs = kurs;
            NumerFa = numerFa;
            Tabela = tabela;
            DataKursu = dataKursu;
        }

        public void DajPodsumowanie(WartoscPozycja.ClWartoscPozycja[] lista)
        {
            if (lista == null || lista.Length == 0) return;

            // Always uses the plain invoice summary, with no receipt mode, month split or German
            // captions.
            Podsumowanie = ClFactoryPodsumowanie.DajPodsumowanie(lista, false);


            // At a rate of exactly 1 the PLN fields are left untouched, so they stay 0 and are not
            // copied from the summary. The conversion itself is done by ClObliczeniaKurs.
            if (Kurs != 1)
            {
                var calkow = new ClObliczeniaKurs(Kurs, Podsumowanie.SumaCalkowita.WartoscNettoLubJest,
                    Podsumowanie.SumaCalkowita.WartoscVatLubWinnoByc);
                WartoscNettoPln = calkow.Netto;
                WartoscVatPln = calkow.Vat;
                WartoscBruttoPln = calkow.Brutto;
            }
        }

        public void DajPosumowanie(ClPodsumowanieFkzNbp[] listaPodsum)
        {
            if (listaPodsum == null || listaPodsum.Length == 0) return;

            var podsumowanie = new ClPodsumowanieFkz();
            // Each element must already have Podsumowanie set, because the merge reads its rate
            // rows.
            podsumowanie.DajPosumowanie(listaPodsum.Select(x=> x.Podsumowanie).ToArray());
            Podsumowanie = podsumowanie;
            // PLN amounts are summed per element, and brutto is recomputed as netto plus VAT.
            WartoscNettoPln = listaPodsum.Sum(x=>x.WartoscNettoPln);
            WartoscVatPln = listaPodsum.Sum(x=>x.WartoscVatPln);
            WartoscBruttoPln = WartoscNettoPln + WartoscVatPln;
        }
    }
}
