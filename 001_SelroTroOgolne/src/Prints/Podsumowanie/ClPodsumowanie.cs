/*
 * Base for document summaries. Subclasses fill PodsumowaniePoStawkach with one row per VAT rate
 * and then call DajPodsumowanieCalkowite, which adds those rows up into SumaCalkowita.
 * CzyNiemiecki chooses German or Polish row labels.
 */
using SelroTro.Ogolne.Prints.WartoscPozycja;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelroTro.Ogolne.Prints.Podsumowanie
{
    public abstract class ClPodsumowanie
    {
        protected bool CzyNiemiecki;

        public abstract void DajPodsumowanie(ClWartoscPozycja[] lista);
        public abstract void DajPodsumowanieNoweObliczeniaPz(ClWartoscPozycjaWaluta[] lista);
        public abstract void DajPosumowanie(ClPodsumowanie[] listaPodsum);
        public abstract void DajPodsumowanie(ClWartoscPozycjaFkzs[] lista);
        public abstract void DajPodsumowanieWaluta(ClWartoscPozycja[] lista, decimal kurs);

        public ClPodsumowaniePozycja SumaCalkowita { get; set; }
        public List<Tuple<string, ClPodsumowaniePozycja>> PodsumowaniePoStawkach { get; set; }

        protected ClPodsumowanie(bool czyNiemiecki = false)
        {
            PodsumowaniePoStawkach = new List<Tuple<string, ClPodsumowaniePozycja>>();
            CzyNiemiecki = czyNiemiecki;
        }

        /// <summary>
        /// Groups entries by StawkaVat and orders the rates from highest to lowest before the
        /// dictionary is built. A null array throws from LINQ.
        /// </summary>
        public Dictionary<decimal, ClWartoscPozycja[]> DajSlownikPoStawkach(ClWartoscPozycja[] lista)
        {
            return lista.GroupBy(g => g.StawkaVat).OrderByDescending(x => x.Key).ToDictionary(g => g.Key, g => g.ToArray());

        }

        public Dictionary<decimal, ClWartoscPozycjaWaluta[]> DajSlownikPoStawkachFaWaluta(ClWartoscPozycjaWaluta[] lista)
        {
            return lista.GroupBy(g => g.WartoscPozycja.StawkaVat).OrderByDescending(x => x.Key).ToDictionary(g => g.Key, g => g.ToArray());
        }

        /// <summary>
        /// Must run after the per-rate rows are added. Rows are only ever appended, so a second
        /// summary call on the same instance is counted together with the first.
        /// </summary>
        protected void DajPodsumowanieCalkowite()
        {
            var wartoscNetto = PodsumowaniePoStawkach.Sum(g => g.Item2.WartoscNettoLubJest);
            var wartoscBrutto = PodsumowaniePoStawkach.Sum(g => g.Item2.WartoscBruttoLubKorekta);
            var wartoscVat = PodsumowaniePoStawkach.Sum(g => g.Item2.WartoscVatLubWinnoByc);
            var sumaIlosc = PodsumowaniePoStawkach.Sum(g => g.Item2.Ilosc);

            SumaCalkowita = new ClPodsumowaniePozycja(wartoscNetto, wartoscVat, wartoscBrutto, string.Empty, 0, sumaIlosc, CzyNiemiecki ? "Insgesamt" : "Razem:");
        }
    }
}
