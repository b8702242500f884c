/*
 * Invoice summary that builds one row per VAT rate in one of three ways: VAT recomputed from the
 * summed net, sums converted by a single rate, or pre-converted amounts summed as given. Each
 * variant returns early on null or empty input and leaves SumaCalkowita untouched. Otherwise it
 * ends with DajPodsumowanieCalkowite.
 */
using System;
using System.Linq;
using SelroTro.Ogolne.Prints.WartoscPozycja;
using SelroTro.Ogolne.Prints.Podsumowanie;

namespace SelroTro.Ogolne.Prints.Podsumowanie
{
    public class ClPodsumowanieFakturowe : ClPodsumowanie
    {
        public ClPodsumowanieFakturowe(bool czyNiemiecki = false): base(czyNiemiecki)
        {
            
        }
        public override void DajPodsumowanie(ClWartoscPozycja[] lista)
        {
            if (lista == null || lista.Length == 0)
            {
                return;
            }

            decimal wartoscBrutto = 0;
            decimal sumaIlosc = 0;
            decimal sumaVat = 0;

            ClPodsumowaniePozycja pozycja = null;

            // Rates come highest first. The OznaczenieVat of the first entry in each group names
            // the row.
            var listaPodzielonaPoStawkach = DajSlownikPoStawkach(lista);
            foreach (var wartosciPozycji in listaPodzielonaPoStawkach)
            {
                var netto = wartosciPozycji.Value.Sum(g => g.WartoscNettoZeSkontem);
                // VAT is taken from the rate's summed net, not from each entry. Two entries with
                // net 0.07 at 23% give 0.14 × 23 / 100 = 0.0322, rounded to 0.03. Rounding each
                // entry on its own would give 0.02 + 0.02.
                sumaVat = Math.Round(netto * wartosciPozycji.Key / 100, 2, MidpointRounding.AwayFromZero);
                sumaIlosc = wartosciPozycji.Value.Sum(g => g.Ilosc);

                // Gross is net plus the rounded VAT, so each row adds up exactly.
                wartoscBrutto = (netto + sumaVat);

                pozycja = new ClPodsumowaniePozycja(netto, sumaVat, wartoscBrutto, wartosciPozycji.Value.First().OznaczenieVat, wartosciPozycji.Key, sumaIlosc, CzyNiemiecki ? " Darunter" : " W tym");
                PodsumowaniePoStawkach.Add(new Tuple<string, ClPodsumowaniePozycja>(wartosciPozycji.Value.First().OznaczenieVat, pozycja));
            }

            DajPodsumowanieCalkowite();
        }

        public override void DajPodsumowanieWaluta(ClWartoscPozycja[] lista, decimal kurs)
        {
            if (lista == null || lista.Length == 0)
            {
                return;
            }

            decimal wartoscBrutto = 0;
            decimal sumaIlosc = 0;
            decimal sumaVat = 0;

            ClPodsumowaniePozycja pozycja = null;

            var listaPodzielonaPoStawkach = DajSlownikPoStawkach(lista);
            foreach (var wartosciPozycji in listaPodzielonaPoStawkach)
            {
                // Net and VAT are summed in the entries' own currency, multiplied by kurs, and
                // rounded separately. Net 100.00 and VAT 23.00 at kurs 4.3 give 430.00 and 98.90,
                // with gross 528.90. Here VAT comes from the entries' WartoscVatZeSkontem rather
                // than being recomputed.
                var netto = Math.Round( wartosciPozycji.Value.Sum(g => g.WartoscNettoZeSkontem) * kurs, 2, MidpointRounding.AwayFromZero);
                sumaVat = Math.Round( wartosciPozycji.Value.Sum(g => g.WartoscVatZeSkontem) * kurs, 2, MidpointRounding.AwayFromZero);
                sumaIlosc = wartosciPozycji.Value.Sum(g => g.Ilosc);

                wartoscBrutto = (netto + sumaVat);

                pozycja = new ClPodsumowaniePozycja(netto, sumaVat, wartoscBrutto, wartosciPozycji.Value.First().OznaczenieVat, wartosciPozycji.Key, sumaIlosc, CzyNiemiecki ? " Darunter" : " W tym");
                PodsumowaniePoStawkach.Add(new Tuple<string, ClPodsumowaniePozycja>(wartosciPozycji.Value.First().OznaczenieVat, pozycja));
            }

            DajPodsumowanieCalkowite();
        }

        public override void DajPodsumowanieNoweObliczeniaPz(ClWartoscPozycjaWaluta[] lista)
        {
            if (lista == null || lista.Length == 0)
            {
                return;
            }

            decimal wartoscBrutto = 0;
            decimal sumaIlosc = 0;
            decimal sumaVat = 0;

            ClPodsumowaniePozycja pozycja = null;

            var listaPodzielonaPoStawkach = DajSlownikPoStawkachFaWaluta(lista);

            foreach (var wartosciPozycji in listaPodzielonaPoStawkach)
            {
                // Amounts are already converted per entry, so they are summed without further
                // rounding. Gross is summed on its own rather than taken from net plus VAT.
                var netto = wartosciPozycji.Value.Sum(g => g.WartoscNettoZeSkontemPln);

                sumaVat = wartosciPozycji.Value.Sum(g => g.WartoscVatZeSkontemPln);
                sumaIlosc = wartosciPozycji.Value.Sum(g => g.WartoscPozycja.Ilosc);

                wartoscBrutto = wartosciPozycji.Value.Sum(g => g.WartoscBruttoZeSkontemPln);

                pozycja = new ClPodsumowaniePozycja(netto, sumaVat, wartoscBrutto, wartosciPozycji.Value.First().WartoscPozycja.OznaczenieVat, wartosciPozycji.Key, sumaIlosc, CzyNiemiecki ? " Darunter" : " W tym");
                PodsumowaniePoStawkach.Add(new Tuple<string, ClPodsumowaniePozycja>(wartosciPozycji.Value.First().WartoscPozycja.OznaczenieVat, pozycja));
            }

            DajPodsumowanieCalkowite();
        }


        /// <summary>
        /// Does nothing here, as does the ClWartoscPozycjaFkzs overload; PodsumowaniePoStawkach and
        /// SumaCalkowita stay as they were.
        /// </summary>
        public override void DajPosumowanie(ClPodsumowanie[] listaPodsum)
        {
        }


        public override void DajPodsumowanie(ClWartoscPozycjaFkzs[] lista)
        {
        }


    }
}
