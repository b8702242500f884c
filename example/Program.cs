/*
 * Builds three invoice lines, gets their summary from ClFactoryPodsumowanie and prints one row per
 * VAT rate, then the grand total and the gross total in words. It then draws a Code 128 barcode
 * for one article number and saves it as a PNG file. The two parts share no data.
 */
using System;
using System.Drawing.Imaging;
using SelroTro.Ogolne.KodyKreskowe;
using SelroTro.Ogolne.Prints;
using SelroTro.Ogolne.Prints.Podsumowanie;
using SelroTro.Ogolne.Prints.WartoscPozycja;

namespace SelroTro.Example
{
    /// <summary>
    /// An invoice's totals per VAT rate with the amount in words, and a Code 128 article label
    /// saved as a PNG, as a caller of the library would make them.
    /// </summary>
    internal static class Program
    {
        private static void Main(string[] args)
        {
            var pozycje = new ClWartoscPozycja[]
            {
                new ClWartoscPozycjaFakturowa(0m, 2m, 23m, 100.00m),
                new ClWartoscPozycjaFakturowa(5m, 3m, 8m, 19.99m),
                new ClWartoscPozycjaFakturowa(0m, 1m, 23m, 45.50m),
            };
            ClPodsumowanie podsumowanie = ClFactoryPodsumowanie.DajPodsumowanie(pozycje, false);
            Console.WriteLine("Stawka    Netto      VAT   Brutto");
            foreach (var stawka in podsumowanie.PodsumowaniePoStawkach)
            {
                var p = stawka.Item2;
                // The alignment ",5" and ",8" pads each value to the width of its header column;
                // "0.00" keeps two decimals.
                Console.WriteLine($"{p.StawkaVat,5:0}% {p.WartoscNettoLubJest,8:0.00} {p.WartoscVatLubWinnoByc,8:0.00} {p.WartoscBruttoLubKorekta,8:0.00}");
            }
            var suma = podsumowanie.SumaCalkowita;
            Console.WriteLine($"Razem  {suma.WartoscNettoLubJest,8:0.00} {suma.WartoscVatLubWinnoByc,8:0.00} {suma.WartoscBruttoLubKorekta,8:0.00}");
            // The amount in words is taken from the gross total, the same value printed in the
            // last column of the total row.
            Console.WriteLine("Słownie: " + new ClWartSlownie().WartoscSlownieWaluta(suma.WartoscBruttoLubKorekta, "PLN"));

            // With no argument the file goes to "etykieta.png", relative to the current working
            // directory.
            string plik = args.Length > 0 ? args[0] : "etykieta.png";
            // The using block disposes of the image once it has been saved.
            using (var obraz = CLGeneratorKodowEan128.UtworyObrazKodu("5901234123457"))
            {
                obraz.Save(plik, ImageFormat.Png);
            }
            Console.WriteLine("Etykieta Code 128: " + plik);
        }
    }
}
