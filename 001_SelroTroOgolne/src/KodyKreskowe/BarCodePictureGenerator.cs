using System;
using System.Drawing;
using HOAMedia.Code128;
using SelroTro.ObiektyDanych;
using System.Windows.Forms;

namespace SelroTro.Ogolne.KodyKreskowe
{
    /// <summary>
    /// Klasa generuje obiekt Bitmap zawierający wygenerowany kod kreskowy
    /// </summary>
    /// <remarks>
    /// Klasa może być używana np. w formularza WindowsForms
    /// </remarks>
    public sealed class BarCodePictureGenerator : IBarcodePictureGenerator
    {
        /// <summary>
        /// Generuje kod kreskowy (grafikę kodu kreskowego) i zwraca go w obiekcie typu Bitmap
        /// </summary>
        /// <param name="pictureBox1">Obiekt formularze PictureBox gdzie zostanie wstawiony kod kreskowy</param>
        /// <param name="tekstDoWydruku">Tekst podstawowy poniżej kodu kreskowego</param>
        /// <param name="kodDoWydruku">Kod do wydrukowania</param>
        /// <param name="rbEan">Czy wyświetlać pole EAN</param>
        /// <param name="rbUPC">Czy widać pole UPC</param>
        /// <param name="rbPbr">Czy widać PBR</param>
        /// <param name="isPageArticle"> czy na ekranie widac page Artykul</param>
        /// <param name="wybranyArtykul"> repozytarium dla artykulu</param>
        /// <param name="cenaEtykietaChb"> czy ma byc wyswietlona cena</param>
        /// <param name="lokalizacjaCheckBox"> czy ma byc wyswietlona lokalizacja</param>
        /// <param name="lokalizacja"> lokalizacja artykulu </param>
        /// <returns>Obiekt Bitmap zawierający wygenerowany kod kreskowy</returns>
        public Bitmap GenerateBarcodePicture(ref PictureBox pictureBox1, string tekstDoWydruku, string kodDoWydruku, bool rbEan, bool rbUPC, bool rbPbr,
                                bool isPageArticle, SelectedPrintingArticle wybranyArtykul, bool cenaEtykietaChb, bool lokalizacjaCheckBox, string lokalizacja)
        {
            

            // The Code 128 bitmap below is built and returned whatever rbEan or rbUPC is set to.
            // These branches only set the PictureBox background image.
            if (rbEan == true)      // EAN-13
            {
                CLGeneratorKodowEan13 generatorKodow2 = new CLGeneratorKodowEan13(kodDoWydruku);
                pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
                pictureBox1.BackgroundImage = generatorKodow2.TworzBMP();
               
            }

            // When both flags are set, the UPC-A image replaces the EAN-13 one.
            if (rbUPC == true)      //UPCA
            {
                CLGeneratorKodowUPCA generatorKodow2 = new CLGeneratorKodowUPCA(kodDoWydruku);
                pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
                pictureBox1.BackgroundImage = generatorKodow2.TworzBMP();
                
            }

            // Code128 na 859x459 nie chciał skalować w gore na komputerze z ekranem 1440x900.
            // Kod 128 muszą byc generowany za każdym razem nowy, dlatego aby automatycznie dostosować do ekranu najpierw generuje kod na nowym
            // bitmapie, a nastepnie wyświetla ten bitmape w pictureboxie
            pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            // A fixed 300 × 200 px canvas. The Zoom layout set above lets the PictureBox scale it
            // to the screen.
            Bitmap invisibleBitmap = new Bitmap(300, 200);
            Graphics invisibleGraph = Graphics.FromImage(invisibleBitmap);

          
            float iPenWidth = 1;

            
            // Layout is in pixels with one pixel per module, so the first bar starts at 10 + 20 =
            // 30 px.
            int quiteZone = 10; // dodaje margines po bokach, zeby nie bylo za brzydko 
            int left = 1;
            float offsetX = 20;
            float offsetY = 85;
            float scaleRatio = 0.12f;

            // The preview always encodes the PBR or MP prefix, even for tabs whose printed label
            // leaves it out.
            Code128Content c = new Code128Content((rbPbr ? ("PBR" + kodDoWydruku) : ("MP" + kodDoWydruku)));
            int[] codes = c.Codes;

            // 11 bo tyle wynosi najwieksza liczba jako ilosc kresek
            // Strona 86 / SS 75 - https://barcode.tec-it.com/~Education/data/Barcode_Handbook_tec-it_EN.pdf
           
            float barHeight = Convert.ToInt32(Math.Ceiling((System.Convert.ToSingle((((codes.Length - 3) * 11) + 35) * iPenWidth * 2f) * scaleRatio)));
            
            // Filling beyond the bitmap is clipped, so this whitens the whole canvas. barHeight
            // above is ceil(((n − 3) × 11 + 35) × 2 × 0.12) for n codes. For example, 10 codes
            // give ceil(26.88) = 27 px.
            invisibleGraph.FillRectangle(Brushes.White, 0, 0, 859, 459);
            float x = left != 0 ? quiteZone * iPenWidth : 0;
            for (int i = 0; i < codes.Length; i++)
            {
                int code = codes[i];
                for (int j = 0; j < 8; j += 2)
                {
                    // Uses the same four bar/space pairs per code as the printed label. A
                    // zero-width bar advances x without drawing.
                    float pattern = Code128Rendering.cPatterns[code, j] * iPenWidth;
                    float spacing = Code128Rendering.cPatterns[code, j + 1] * iPenWidth;
                    if (pattern > 0.0F)
                        invisibleGraph.FillRectangle(
                            Brushes.Black,
                            x + offsetX, offsetY,
                            pattern, barHeight);
                    x += pattern + spacing;
                }

            }

            RectangleF rect = new RectangleF(5, 2, 250, 70);                    // teskt artykulu
            StringFormat stringFormat = new StringFormat();
            // Other tabs get bars only, with no text.
            if (isPageArticle)  //--- pokaz karte artykulu
            {
                stringFormat.LineAlignment = StringAlignment.Center;      // vertical
                Font p = new Font("Arial", 10, FontStyle.Regular);
                stringFormat.Alignment = StringAlignment.Center;      //Center the text in the rect. // horizontal
                invisibleGraph.DrawString(wybranyArtykul.Nazwa, p, Brushes.Black, rect, stringFormat);
                rect = new RectangleF(5, 60, 250, 30);                    // teskt wlasny
                p = new Font("Arial", 12, FontStyle.Regular);
                stringFormat.Alignment = StringAlignment.Center;      //Center the text in the rect.
                stringFormat.LineAlignment = StringAlignment.Center;
                invisibleGraph.DrawString(tekstDoWydruku, p, Brushes.Black, rect, stringFormat);
                // The code text goes 3 px under the bars.
                rect = new RectangleF(5, offsetY + barHeight + 3, 250, 50);                    // barcode
                p = new Font("Arial", 10, FontStyle.Regular);
                stringFormat.LineAlignment = StringAlignment.Near; // vertical
                string selectedOption = rbPbr ? ("PBR") : ("MP");
                invisibleGraph.DrawString(selectedOption + kodDoWydruku, p, Brushes.Black, rect, stringFormat);
                p = new Font("Arial", 10, FontStyle.Regular);
                if (cenaEtykietaChb) //cena chb
                {
                    // The price goes 20 px below the bars.
                    rect = new RectangleF(5, offsetY + barHeight + 20, 250, 50);                                             //  výpis ceny
                    invisibleGraph.DrawString((wybranyArtykul.CenaDetalicznaTekst + " " + wybranyArtykul.WalutaSymbol + "/" + wybranyArtykul.ZwrocJednMiar + " "), p, Brushes.Black, rect, stringFormat);
                }
                if (lokalizacjaCheckBox)//lokalizacja chb
                {
                    // The location takes the 20 px slot, or drops to 40 px when the price already
                    // occupies it.
                    int space = 20;
                    if (cenaEtykietaChb)
                    {
                        space = 40;
                    }
                    rect = new RectangleF(5, offsetY + barHeight + space, 250, 50);    // vypis lokalizacji///
                    invisibleGraph.DrawString(lokalizacja + " ", p, Brushes.Black, rect, stringFormat);
                }
            }

            return invisibleBitmap;
        }
    }
}
