/*
 * Builds and fills the summary objects used on print-outs. Each static method picks a concrete
 * summary class from its flags, constructs it, runs the matching calculation method and returns
 * the filled object. The flags choose between receipt and invoice summaries, a split by month, and
 * a German-caption flag passed to some constructors. Two overloads merge summaries that were
 * already computed, and two build ClPodsumowanieFkzNbp objects that carry exchange-rate data. The
 * summary classes shown return early on null or empty input, so the returned object can come back
 * with no rows.
 */
using System;
using SelroTro.Ogolne.Prints.WartoscPozycja;

namespace SelroTro.Ogolne.Prints.Podsumowanie
{
    public class ClFactoryPodsumowanie
    {
        /// <summary>
        /// czyParagonowe is checked first, and the month split is then checked inside each branch.
        /// czyNiemiecki only reaches the plain invoice summary; the two monthly classes are built
        /// without it.
        /// </summary>
        public static ClPodsumowanie DajPodsumowanie(ClWartoscPozycja[] lista, bool czyParagonowe, bool czyPodzialNaMiesiace = false, bool czyNiemiecki = false)
        {
            ClPodsumowanie clPodsumowanie;
            if (czyParagonowe)
            {
                if (czyPodzialNaMiesiace)
                {
                    clPodsumowanie = new ClPodsumowanieParagonoweNaMiesiac();
                    clPodsumowanie.DajPodsumowanie(lista);
                    return clPodsumowanie;
                }

                clPodsumowanie = new ClPodsumowanieParagonowe();
                clPodsumowanie.DajPodsumowanie(lista);
                return clPodsumowanie;
            }

            if (czyPodzialNaMiesiace)
            {
                clPodsumowanie = new ClPodsumowanieFakturoweNaMiesiac();
                clPodsumowanie.DajPodsumowanie(lista);
                return clPodsumowanie;
            }


            clPodsumowanie = new ClPodsumowanieFakturowe(czyNiemiecki);
            clPodsumowanie.DajPodsumowanie(lista);
            return clPodsumowanie;
        }

        /// <summary>
        /// Has no month split. With czyParagonowe true,
        /// ClPodsumowanieParagonowe.DajPodsumowanieWaluta throws NotSupportedException, so only the
        /// invoice branch produces a result.
        /// </summary>
        public static ClPodsumowanie DajPodsumowanieWaluta(ClWartoscPozycja[] lista, bool czyParagonowe, decimal kurs, bool czyNiemiecki = false)
        {
            ClPodsumowanie clPodsumowanie;
            if (czyParagonowe)
            {
                clPodsumowanie = new ClPodsumowanieParagonowe();
                clPodsumowanie.DajPodsumowanieWaluta(lista, kurs);
                return clPodsumowanie;
            }

            clPodsumowanie = new ClPodsumowanieFakturowe(czyNiemiecki);
            clPodsumowanie.DajPodsumowanieWaluta(lista, kurs);
            return clPodsumowanie;
        }

        /// <summary>
        /// As in the currency variant, the receipt class throws NotSupportedException from
        /// DajPodsumowanieNoweObliczeniaPz. The invoice summary is always built with the German
        /// flag off.
        /// </summary>
        public static ClPodsumowanie DajPodsumowanieNoweObliczeniaPz(ClWartoscPozycjaWaluta[] lista, bool czyParagonowe)
        {
            ClPodsumowanie clPodsumowanie;
            if (czyParagonowe)
            {
                clPodsumowanie = new ClPodsumowanieParagonowe();
                clPodsumowanie.DajPodsumowanieNoweObliczeniaPz(lista);
                return clPodsumowanie;
            }

            clPodsumowanie = new ClPodsumowanieFakturowe(false);
            clPodsumowanie.DajPodsumowanieNoweObliczeniaPz(lista);
            return clPodsumowanie;
        }

        /// <summary>
        /// Merges finished summaries row by row, using their rate labels, into one
        /// ClPodsumowanieFkz. The method name DajPosumowanie is spelled as declared.
        /// </summary>
        public static ClPodsumowanie DajPodsumowanie(ClPodsumowanie[] listaPodsum, bool czyNiemiecki = false)
        {

            ClPodsumowanieFkz sum = new ClPodsumowanieFkz(czyNiemiecki);
            sum.DajPosumowanie(listaPodsum);
            return sum;
        }

        /// <summary>
        /// For lines that each carry an "is", a "should be" and a correction side.
        /// </summary>
        public static ClPodsumowanie DajPodsumowanie(ClWartoscPozycjaFkzs[] lista)
        {

            ClPodsumowanieFkzS sum = new ClPodsumowanieFkzS();
            sum.DajPodsumowanie(lista);
            return sum;
        }

        /// <summary>
        /// Merges the inner summaries of all the NBP objects and adds up their PLN amounts. The
        /// result has no rate, table, invoice number or date of its own.
        /// </summary>
        public static ClPodsumowanieFkzNbp DajPodsumowanie(ClPodsumowanieFkzNbp[] listaPodsum)
        {

            ClPodsumowanieFkzNbp sum = new ClPodsumowanieFkzNbp();
            sum.DajPosumowanie(listaPodsum);
            return sum;
        }

        /// <summary>
        /// The rate data is stored first, because the instance method reads Kurs to decide whether
        /// to convert the amounts to PLN.
        /// </summary>
        public static ClPodsumowanieFkzNbp DajPodsumowanie(ClWartoscPozycja[] lista, decimal kurs, string numerFa, string tabela, DateTime dataKursu)
        {

            ClPodsumowanieFkzNbp sum = new ClPodsumowanieFkzNbp(kurs,numerFa,tabela,dataKursu);
            sum.DajPodsumowanie(lista);
            return sum;
        }
    }
}
