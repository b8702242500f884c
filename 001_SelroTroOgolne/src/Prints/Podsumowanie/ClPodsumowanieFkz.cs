/*
 * Combines several finished summaries into one. It collects every rate row from all inputs and
 * groups them by their label string. For each label it sums netto, VAT and quantity, recomputes
 * brutto, and adds one merged row. The total is then built by the base class. Only DajPosumowanie
 * is supported; the other overloads throw NotSupportedException.
 */
using System;
using System.Linq;
using SelroTro.Ogolne.Prints.WartoscPozycja;

namespace SelroTro.Ogolne.Prints.Podsumowanie
{
    public class ClPodsumowanieFkz:ClPodsumowanie
    {
        /// <summary>
        /// The flag is passed to the base class and read back as CzyNiemiecki to pick the caption
        /// language.
        /// </summary>
        public ClPodsumowanieFkz(bool czyNiemiecki = false) : base(czyNiemiecki)
        {
            
        }
        public override void DajPodsumowanieNoweObliczeniaPz(ClWartoscPozycjaWaluta[] lista)
        {
            throw new NotSupportedException();
        }

        public override void DajPosumowanie(ClPodsumowanie[] listaPodsum)
        {
            // With no inputs, no rows are added and DajPodsumowanieCalkowite is never called.
            if (listaPodsum == null || listaPodsum.Length == 0) return;
            
            decimal netto = 0;
            decimal brutto = 0;
            decimal vat = 0;
            ClPodsumowaniePozycja pozycja = null;
        

            // Rows are taken in input order, with each summary's rows in their stored order.
            var wierszeStawek = from v in listaPodsum
                from x in v.PodsumowaniePoStawkach
                select x;

            // Labels must match exactly to merge. Two "23%" rows with netto 100 and 50 become one
            // row with netto 150.
            var doPodsumowania = from wiersz in wierszeStawek.ToList()
                group wiersz by wiersz.Item1
                into g
                select new {stawka = g.Key, pozycje=g.ToList()};

            foreach (var val in doPodsumowania)
            {
                netto = val.pozycje.Sum(g => g.Item2.WartoscNettoLubJest);
                vat = val.pozycje.Sum(g => g.Item2.WartoscVatLubWinnoByc);
                var ilosc = val.pozycje.Sum(g => g.Item2.Ilosc);
                // Brutto is derived as netto plus VAT, so the brutto values stored in the inputs
                // are not used.
                brutto = netto + vat;
                // The rate comes from the first row with that label, which assumes one label
                // always maps to one rate.
                pozycja = new ClPodsumowaniePozycja(netto, vat, brutto,
                    val.stawka,val.pozycje.First().Item2.StawkaVat,
                    ilosc, CzyNiemiecki ? " Darunter" : " W tym");
                PodsumowaniePoStawkach.Add(new Tuple<string, ClPodsumowaniePozycja>(val.stawka, pozycja));
            }
            DajPodsumowanieCalkowite();
        }

        public override void DajPodsumowanie(ClWartoscPozycja[] lista)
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
}
