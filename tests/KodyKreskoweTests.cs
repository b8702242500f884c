/*
 * Checks the barcode drawing code by rendering into bitmaps cleared to white and reading the
 * pixels back. Moduly samples fixed-width modules along a row for EAN-13 and UPC-A and compares
 * them with module strings built from the standard. SprawdzKod128 finds the first and last dark
 * pixel on a row and turns each run between them into a width in modules. It compares those widths
 * with the patterns of the symbols Code128Content gives for the expected text, and with the start
 * C and stop symbols and the total width. The remaining tests check the Code 128 symbol values and
 * the checksum test in CLOgolne.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using HOAMedia.Code128;
using SelroTro.ObiektyDanych;
using SelroTro.Ogolne;
using SelroTro.Ogolne.KodyKreskowe;
using Xunit;

namespace SelroTro.Tests
{
    public class KodyKreskoweTests
    {
        // Moduły EAN-13 5901234123457 ze standardu: straż, lewa połowa w parzystości LGGLLG
        // (pierwsza cyfra 5), straż środkowa, prawa połowa w kodzie R, straż.
        private const string Ean5901234123457 = "101" + "0001011" + "0100111" + "0110011" + "0010011" + "0111101" + "0011101" + "01010"
            + "1100110" + "1101100" + "1000010" + "1011100" + "1001110" + "1000100" + "101";
        // UPC-A 036000291452: lewa połowa w kodzie L, prawa w kodzie R.
        private const string Upc036000291452 = "101" + "0001101" + "0111101" + "0101111" + "0001101" + "0001101" + "0001101" + "01010"
            + "1101100" + "1110100" + "1100110" + "1011100" + "1001110" + "1101100" + "101";
        /// <summary>
        /// Bar and space widths of the Code 128 start C symbol, in modules: six elements, 11
        /// modules in all.
        /// </summary>
        private static readonly int[] StartC = { 2, 1, 1, 2, 3, 2 };
        /// <summary>
        /// Stop symbol widths: seven elements summing to 13 modules, 2 more than a normal symbol.
        /// </summary>
        private static readonly int[] Stop = { 2, 3, 3, 1, 1, 1, 2 };

        [Fact]
        public void Code128_ZnakiStartDaneSumaKontrolnaStop()
        {
            // Start C, zmiana na B, M P 1 2 3 (wartość znaku - 32), suma modulo 103, stop.
            int[] kody = new Code128Content("MP123").Codes;
            // Checksum traced: 105 + 1·100 + 2·45 + 3·48 + 4·17 + 5·18 + 6·19 = 711, and 711 mod
            // 103 = 93.
            Assert.Equal(new[] { 105, 100, 45, 48, 17, 18, 19, 93, 106 }, kody);
        }

        [Theory]
        [InlineData(PrintingLabel.BarCodeType.Ean13, "5901234123457", 2, Ean5901234123457)]
        [InlineData(PrintingLabel.BarCodeType.UPCA, "036000291452", 0, Upc036000291452)]
        public void GenerateEan13OrUPCACode_ModulyZgodneZeStandardem(PrintingLabel.BarCodeType typ, string kod, int poczatek, string moduly)
        {
            // A 200×110 bitmap holds a 190×100 label; poczatek is the x of the first module taken
            // from the inline data, 2 for EAN-13 and 0 for UPC-A.
            using (var bmp = new Bitmap(200, 110))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    new BarCodeGenerator().GenerateEan13OrUPCACode(new PrintingLabel(kod, 190, 100, typ), g, new PrintOptions());
                }
                // Reads 95 modules of 2 pixels at row 30, the full width of both symbols: 3 + 42 +
                // 5 + 42 + 3 = 95.
                Assert.Equal(moduly, Moduly(bmp, poczatek, 30, 2, 95));
                // The 95 modules end at poczatek + 190, so a pixel one module further must be
                // light, which means no bar is drawn past the symbol.
                Assert.False(Ciemny(bmp, poczatek + 190 + 2, 30));
            }
        }

        [Fact]
        public void BarCodePictureGenerator_ObrazEanIKod128()
        {
            var pictureBox = new PictureBox();
            var artykul = new SelectedPrintingArticle("mx1", "9.99", 1, 1, "EUR", "kg");
            // The EAN is drawn into pictureBox's background image and read at x 20, row 40. The
            // returned bitmap holds the Code 128, checked at row 120 with one pixel per module and
            // the first bar near x 30.
            using (Bitmap kod128 = new BarCodePictureGenerator().GenerateBarcodePicture(ref pictureBox, "mx2", "5901234123457",
                true, false, false, true, artykul, true, true, "mx3"))
            {
                Assert.Equal(Ean5901234123457, Moduly((Bitmap)pictureBox.BackgroundImage, 20, 40, 2, 95));
                SprawdzKod128(kod128, 120, 1f, 30, "MP5901234123457");
            }
        }

        [Fact]
        public void GenerateCode128_EtykietaSkalowanaDoRozmiaru()
        {
            var dodatkowe = new PrintingLabelAdditionalData("mx1", true, true, PrintingLabelAdditionalData.SelectedPage.pageArtykul,
                true, new SelectedPrintingArticle("mx2", "9.99", 1, 1, "EUR", "kg"), "mx3");
            using (var bmp = new Bitmap(1134, 756))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    new BarCodeGenerator().GenerateCode128(new PrintingLabel("123", 300, 200, PrintingLabel.BarCodeSpecialType.Code128), g, dodatkowe, new PrintOptions());
                }
                // Projekt 60 x 40 mm powiększony 5 razy: 1 mm projektu = 5 * 96 / 25.4 pikseli.
                float mm = 5 * 96 / 25.4f;
                // Row 24 mm down, first bar about 3 mm in. The module width is 54 mm spread over
                // the 10 symbols of "PBR123" at 11 modules each; the stop's extra 2 modules are
                // left out of the divisor, and rounding absorbs the difference.
                SprawdzKod128(bmp, (int)(24 * mm), 54 * mm / (10 * 11), 3 * mm, "PBR123");
            }
        }

        [Fact]
        public void CLGeneratorKodowEan128_UtworyObrazKodu()
        {
            // The default image is checked at row 100 with one pixel per module and the first bar
            // within 2 pixels of x 30.
            using (Bitmap bmp = CLGeneratorKodowEan128.UtworyObrazKodu("123"))
                SprawdzKod128(bmp, 100, 1f, 30, "MP123");
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void CLGeneratorKodowEan128_GenerujKodArtykulu(bool zCena)
        {
            var artykul = new CLGeneratorKodowEan128.DaneArtykulu
            {
                Nazwa = "mx1", PrefiksIndeks = "mx2", KodKreskowy = "123", KodMp = true, Szerokosc = 300, Wysokosc = 200, CenaDetaliczna = "9.99", Waluta = "EUR",
            };
            using (var bmp = new Bitmap(1134, 756))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    CLGeneratorKodowEan128.GenerujKodArtykulu(g, artykul, zCena);
                }
                float mm = 5 * 96 / 25.4f;
                // Same layout as the label test, with 9 symbols because "MP123" gives 9 codes, as
                // the first test shows.
                SprawdzKod128(bmp, (int)(24 * mm), 54 * mm / (9 * 11), 3 * mm, "MP123");
            }
        }

        [Theory]
        [InlineData("5901234123457", true)]
        [InlineData("036000291452", true)]
        [InlineData("MP0000000000015", true)]
        [InlineData("PBR0000000000016", false)]
        [InlineData("59012341234X7", false)]
        [InlineData("12345", false)]
        public void PrzeliczSumeKontrolna(string kod, bool poprawny)
        {
            // Inputs cover EAN-13, UPC-A and MP-prefixed codes expected to pass, and a
            // PBR-prefixed code, a code with a letter and a 5-digit string expected to fail.
            Assert.Equal(poprawny, CLOgolne.PrzeliczSumeKontrolna(kod));
        }

        private static bool Ciemny(Bitmap bmp, int x, int y)
        {
            // The bitmaps are cleared to white, so the red channel alone separates bars from gaps.
            return bmp.GetPixel(x, y).R < 128;
        }

        /// <summary>
        /// Reads modules by sampling the middle of each one: '1' bar, '0' space.
        /// </summary>
        private static string Moduly(Bitmap bmp, int x0, int y, int szerokoscModulu, int ile)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < ile; i++)
                sb.Append(Ciemny(bmp, x0 + i * szerokoscModulu + szerokoscModulu / 2, y) ? '1' : '0');
            return sb.ToString();
        }

        /// <summary>
        /// Measures the bar and space widths along row y in modules and checks them against the
        /// start C and stop symbols of the standard and against the symbols of the text.
        /// </summary>
        private static void SprawdzKod128(Bitmap bmp, int y, float modul, float poczatek, string tekst)
        {
            var biegi = new List<int>();
            int x = 0;
            // Neither scan is bounded, so a row with no dark pixel runs off the bitmap and
            // GetPixel throws instead of failing an assertion.
            while (!Ciemny(bmp, x, y))
                x++;
            Assert.InRange(x, poczatek - 2, poczatek + 2);
            int ostatni = bmp.Width - 1;
            while (!Ciemny(bmp, ostatni, y))
                ostatni--;
            while (x <= ostatni)
            {
                int start = x;
                bool ciemny = Ciemny(bmp, x, y);
                while (x <= ostatni && Ciemny(bmp, x, y) == ciemny)
                    x++;
                // Each run is rounded to whole modules; for example, a 12-pixel run at a module of
                // 5.9 pixels counts as 2.
                biegi.Add((int)Math.Round((x - start) / modul));
            }
            int[] kody = new Code128Content(tekst).Codes;
            // Expected widths are each code's row of cPatterns with the 0 entries left out, joined
            // in code order.
            var oczekiwane = kody.SelectMany(k => Enumerable.Range(0, 8).Select(j => Code128Rendering.cPatterns[k, j]).Where(w => w > 0));
            Assert.Equal(oczekiwane, biegi);
            Assert.Equal(StartC, biegi.Take(6));
            Assert.Equal(Stop, biegi.Skip(biegi.Count - 7));
            // Each code takes 11 modules and the stop 2 more; "MP123" with its 9 codes gives 9·11
            // + 2 = 101.
            Assert.Equal(kody.Length * 11 + 2, biegi.Sum());
        }
    }
}
