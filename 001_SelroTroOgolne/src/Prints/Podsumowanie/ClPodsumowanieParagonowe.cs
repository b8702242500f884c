/*
 * Holds three ClPodsumowanie subclasses. ClPodsumowanieParagonowe groups lines by VAT rate through
 * the base DajSlownikPoStawkach and works netto and VAT back out of the gross sum after discount.
 * ClPodsumowanieParagonoweNaMiesiac runs that summary once per DataWzGroup value and flattens the
 * results under header rows. ClPodsumowanieFkzS groups by the rate of each line's "is" side and
 * totals the gross amounts of the "is", "should be" and correction sides. Every other overload in
 * these classes throws NotSupportedException.
 */
using System;
using System.Linq;
using SelroTro.Ogolne.Prints.WartoscPozycja;


namespace SelroTro.Ogolne.Prints.Podsumowanie
{
    /// <summary>
    /// Same flow as ClPodsumowanieFakturoweNaMiesiac, but each month is summarized by
    /// ClPodsumowanieParagonowe.
    /// </summary>
    public class ClPodsumowanieParagonoweNaMiesiac : ClPodsumowanie
    {
        public override void DajPodsumowanie(ClWartoscPozycja[] lista)
        {
            // Without lines, no rows are added and SumaCalkowita is not set here.
            if (lista == null || lista.Length == 0)
                return;

            // Each distinct DataWzGroup value becomes its own group and gets its own header row.
            var pozycjeWgMiesiecy = lista.GroupBy(i => i.DataWzGroup).ToDictionary(g => g.Key, g => g.ToArray());

            decimal sumaNettoCalkow = 0;
            decimal sumaBruttoCalkow = 0;
            decimal sumaVatCalkow = 0;
            decimal sumaIlosci = 0;

            ClPodsumowanieParagonowe sum = null;
            foreach (var wzMonths in pozycjeWgMiesiecy)
            {
                sum = new ClPodsumowanieParagonowe();
                sum.DajPodsumowanie(wzMonths.Value);
                // Produces the same label format as the invoice variant, for example "Dostawa 03-"
                // followed by the year.
                PodsumowaniePoStawkach.Add(new Tuple<string, ClPodsumowaniePozycja>(
                        "Dostawa " + wzMonths.Key.Month.ToString("00") + "-" + wzMonths.Key.Year, sum.SumaCalkowita));
                // The month's rate rows follow their header, re-captioned "W tym".
                foreach (var vats in sum.PodsumowaniePoStawkach)
                {
                    PodsumowaniePoStawkach.Add(new Tuple<string, ClPodsumowaniePozycja>("W tym", vats.Item2));
                }

                // Accumulates each month's rounded totals, so any rounding done per month carries
                // into the grand total.
                sumaNettoCalkow = sumaNettoCalkow + sum.SumaCalkowita.WartoscNettoLubJest;
                sumaBruttoCalkow = sumaBruttoCalkow + sum.SumaCalkowita.WartoscBruttoLubKorekta;
                sumaVatCalkow = sumaVatCalkow + sum.SumaCalkowita.WartoscVatLubWinnoByc;
                sumaIlosci = sumaIlosci + sum.SumaCalkowita.Ilosc;
            }
            // Total row with an empty rate label, rate 0 and the caption "Razem:" in the Pkwiu
            // slot.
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


    /// <summary>
    /// Gross-based summary: per rate, the discounted gross is the starting value, and netto and VAT
    /// are derived from it.
    /// </summary>
    public class ClPodsumowanieParagonowe : ClPodsumowanie
    {
        public override void DajPodsumowanie(ClWartoscPozycja[] lista)
        {
            if (lista == null || lista.Length == 0) return;


            decimal brutto = 0;
            decimal netto = 0;
            decimal vat = 0;
            decimal iloscSum = 0;

            ClPodsumowaniePozycja pozycja = null;
            // The dictionary key is used as a percentage rate and the value is the list of lines
            // at that rate.
            var doPodsumowania = DajSlownikPoStawkach(lista);

            foreach (var val in doPodsumowania)
            {
                // Sums the gross values after discount.
                brutto = val.Value.Sum(g => g.WartoscBruttoZeSkontem);
                iloscSum = val.Value.Sum(g => g.Ilosc);
                // Netto is gross divided by (1 + rate/100), rounded to 2 places with midpoints
                // away from zero. Gross 123.00 at rate 23 gives 100.00; gross 10.00 at 23 gives
                // 8.1300… and rounds to 8.13.
                netto = Math.Round(brutto / (1 + ((decimal)val.Key / 100)), 2, MidpointRounding.AwayFromZero);
                // VAT is the remainder, so netto plus VAT always equals the gross exactly: 10.00 −
                // 8.13 gives 1.87.
                vat = brutto - netto;
                // The VAT label comes from the group's first line, assuming every line at one rate
                // shares the same label.
                pozycja = new ClPodsumowaniePozycja(netto, vat, brutto, val.Value.First().OznaczenieVat, val.Key, iloscSum, " W tym");
                PodsumowaniePoStawkach.Add(new Tuple<string, ClPodsumowaniePozycja>(val.Value.First().OznaczenieVat, pozycja));
            }
            // Runs after all rate rows are added. The monthly variant reads SumaCalkowita straight
            // after this method returns.
            DajPodsumowanieCalkowite();
        }

        public override void DajPodsumowanieNoweObliczeniaPz(ClWartoscPozycjaWaluta[] lista)
        {
            throw new NotSupportedException();
        }

        public override void DajPosumowanie(ClPodsumowanie[] listaPodsum)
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
    }


    /// <summary>
    /// The three amount slots of each row hold, in order, the gross of the "is", "should be" and
    /// correction sides. Quantity is always 0.
    /// </summary>
    public class ClPodsumowanieFkzS : ClPodsumowanie
    {
        public override void DajPodsumowanie(ClWartoscPozycjaFkzs[] lista)
        {
            if (lista == null || lista.Length == 0) return;


            decimal brutto = 0;
            decimal bruttoWinnoBy = 0;
            decimal bruttoKorekta = 0;

            ClPodsumowaniePozycja pozycja = null;
            // Grouping uses only the "is" side's rate, so the other two sides follow their line's
            // group even if their own rate differs.
            var doPodsumowania = DajSlownikPoStawkach(lista.Select(x=>x.WartoscPozycjaJest).ToArray());

            foreach (var val in doPodsumowania)
            {
                brutto = val.Value.Sum(g => g.WartoscBruttoZeSkontem);
                // These two sums run over the lines whose "is" side falls in the current rate
                // group.
                bruttoWinnoBy = lista.Where(x => val.Value.Contains(x.WartoscPozycjaJest)).Select(x => x.WartoscPozycjaWinnoByc).Sum(g => g.WartoscBruttoZeSkontem);
                // Uses the same membership test as the sum above it. Contains scans the group for
                // each line, so the work grows with lines times group size.
                bruttoKorekta = lista.Where(x => val.Value.Contains(x.WartoscPozycjaJest)).Select(x => x.WartoscPozycjaKorekta).Sum(g => g.WartoscBruttoZeSkontem);

                // The three gross sums go into the netto, VAT and brutto parameters, matching the
                // "Jest", "WinnoByc" and "Korekta" parts of the property names.
                pozycja = new ClPodsumowaniePozycja(brutto, bruttoWinnoBy, bruttoKorekta, val.Value.First().OznaczenieVat, val.Key, 0, " W tym");
                PodsumowaniePoStawkach.Add(new Tuple<string, ClPodsumowaniePozycja>(val.Value.First().OznaczenieVat, pozycja));
            }
            DajPodsumowanieCalkowite();
        }

        public override void DajPodsumowanieWaluta(ClWartoscPozycja[] lista, decimal kurs)
        {
            throw new NotSupportedException();
        }

        public override void DajPodsumowanie(ClWartoscPozycja[] lista)
        {
            throw new NotSupportedException();
        }

        public override void DajPodsumowanieNoweObliczeniaPz(ClWartoscPozycjaWaluta[] lista)
        {
            throw new NotSupportedException();
        }

        public override void DajPosumowanie(ClPodsumowanie[] listaPodsum)
        {
            throw new NotSupportedException();
        }
    }
}
