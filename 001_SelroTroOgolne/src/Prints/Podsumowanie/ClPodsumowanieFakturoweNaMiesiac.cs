/*
 * Splits invoice lines by their DataWzGroup value and builds a separate ClPodsumowanieFakturowe
 * for each group. The results are flattened into PodsumowaniePoStawkach: one "Dostawa" header row
 * holding the group total, followed by that group's rate rows re-captioned "W tym". The grand
 * total adds up the group totals. Every other overload throws NotSupportedException.
 */
using System;
using System.Linq;
using SelroTro.Ogolne.Prints.WartoscPozycja;

namespace SelroTro.Ogolne.Prints.Podsumowanie
{
    public class ClPodsumowanieFakturoweNaMiesiac : ClPodsumowanie
    {
        public override void DajPodsumowanie(ClWartoscPozycja[] lista)
        {
            if (lista == null || lista.Length == 0)
                return;

            // The key is used as a date below, through Month and Year. Grouping compares whole key
            // values.
            var pozycjeWgMiesiecy = lista.GroupBy(i => i.DataWzGroup).ToDictionary(g => g.Key, g => g.ToArray());

            decimal sumaNettoCalkow = 0;
            decimal sumaBruttoCalkow = 0;
            decimal sumaVatCalkow = 0;
            decimal sumaIlosci = 0;

            ClPodsumowanieFakturowe sum = null;
            foreach (var wzMonths in pozycjeWgMiesiecy)
            {
                sum = new ClPodsumowanieFakturowe(false);
                sum.DajPodsumowanie(wzMonths.Value);
                // The header label shows only month and year, with the month padded to two digits,
                // so month 3 prints as "03".
                PodsumowaniePoStawkach.Add(new Tuple<string, ClPodsumowaniePozycja>(
                        $"Dostawa {wzMonths.Key.Month:00}-{wzMonths.Key.Year}", sum.SumaCalkowita));
                foreach (var vats in sum.PodsumowaniePoStawkach)
                {
                    PodsumowaniePoStawkach.Add(new Tuple<string, ClPodsumowaniePozycja>("W tym", vats.Item2));
                }

                // Each group's own rounded total is added, so the grand brutto is the sum of group
                // bruttos rather than netto plus VAT recomputed.
                sumaNettoCalkow = sumaNettoCalkow + sum.SumaCalkowita.WartoscNettoLubJest;
                sumaBruttoCalkow = sumaBruttoCalkow + sum.SumaCalkowita.WartoscBruttoLubKorekta;
                sumaVatCalkow = sumaVatCalkow + sum.SumaCalkowita.WartoscVatLubWinnoByc;
                sumaIlosci = sumaIlosci + sum.SumaCalkowita.Ilosc;
            }
            // The total row has an empty rate label and rate 0. The last argument fills the Pkwiu
            // slot, which here serves as the row caption.
            SumaCalkowita = new ClPodsumowaniePozycja(sumaNettoCalkow, sumaVatCalkow, sumaBruttoCalkow, string.Empty,
                0, sumaIlosci, "Razem:");
        }

        public override void DajPodsumowanieNoweObliczeniaPz(ClWartoscPozycjaWaluta[] lista)
        {
            throw new NotSupportedException();
        }

        public override void DajPodsumowanie(ClWartoscPozycjaFkzs[] lista)
        {
            throw new NotSupportedException();
        }

        public override void DajPodsumowanieWaluta(ClWartoscPozycja[] lista, decimal kurs)
        {
            throw new NotSupportedException();
        }

        public override void DajPosumowanie(ClPodsumowanie[] listaPodsum)
        {
            throw new NotSupportedException();
        }
    }
}
