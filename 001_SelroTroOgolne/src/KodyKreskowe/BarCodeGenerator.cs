/*
 * Draws printable barcode labels onto a caller-supplied Graphics. GenerateEan13OrUPCACode picks an
 * EAN-13 or UPC-A generator from the label's BType and draws at the label's width and height.
 * GenerateCode128 draws on a fixed 60 by 40 millimetre design grid, scaled to the label size. It
 * encodes the text with Code128Content, draws bars from Code128Rendering.cPatterns, and then
 * places caption text whose layout depends on the selected tab.
 */
using System;
using System.Drawing;
using HOAMedia.Code128;
using SelroTro.ObiektyDanych;

namespace SelroTro.Ogolne.KodyKreskowe
{
    /// <summary>
    /// Klasa generująca kod kreskowy-zjeksportowywanie i drukowanie
    /// </summary>
    public class BarCodeGenerator : IBarcodeGenerator
    {
        /// <summary>
        /// Only Ean13 and UPCA are matched. A label built with the special-type constructor never
        /// sets BType, so it keeps the enum default Ean13 and would be drawn as EAN-13 here.
        /// </summary>
        public void GenerateEan13OrUPCACode(PrintingLabel bLabel, Graphics g, PrintOptions po)
        {
            switch (bLabel.BType)
            {
                case PrintingLabel.BarCodeType.Ean13:
                    GenerujKodKreskowyEan13(g, bLabel, po);
                    break;
                case PrintingLabel.BarCodeType.UPCA:
                    GenerujKodKreskowyUPCA(g, bLabel, po);
                    break;
            }

        }

        // typ code
        public void GenerateCode128(PrintingLabel bLabel, Graphics g, PrintingLabelAdditionalData additional, PrintOptions po)
        {
            GenerujKod128(g, bLabel, additional, po);
        }

        #region Generating bar codes for UPCA and EAN 13

        #region UPCA

        private void GenerujKodKreskowyUPCA(Graphics g, PrintingLabel bLabel, PrintOptions po)
        {

            CLGeneratorKodowUPCA generatorKodow = new CLGeneratorKodowUPCA(bLabel.PrintingCode);
            // UPC-A is drawn from the origin (0,0), while EAN-13 below starts at (2,2). Width and
            // height are converted from decimal to float for the generator.
            generatorKodow.GenerujKodKreskowy(g, new Point(0, 0), Convert.ToSingle(bLabel.PrintingWidth), Convert.ToSingle(bLabel.PrintingHeight));
        }

        #endregion UPCA

        #region EAN13

        private void GenerujKodKreskowyEan13(Graphics g, PrintingLabel bLabel, PrintOptions po)
        {
            CLGeneratorKodowEan13 generatorKodow = new CLGeneratorKodowEan13(bLabel.PrintingCode);
            generatorKodow.GenerujKodKreskowy(g, new Point(2, 2), Convert.ToSingle(bLabel.PrintingWidth), Convert.ToSingle(bLabel.PrintingHeight)); 
        }

        #endregion Ean 13 

        #endregion Custom bar codes

        #region Generating Code128

        /// <summary>
        /// All coordinates after the transform are in design units of the 60 by 40 grid. The
        /// transform must be set before any drawing, or the bars and text would not fit the label.
        /// </summary>
        private void GenerujKod128(Graphics graf, PrintingLabel bLabel, PrintingLabelAdditionalData additional, PrintOptions po)
        {
            graf.PageUnit = GraphicsUnit.Millimeter;
            // Example: a 90 by 60 mm label gives scale factors 1.5 and 1.5, so the 60 by 40 grid
            // fills it.
            graf.ScaleTransform(Convert.ToSingle(bLabel.PrintingWidth) / 60, Convert.ToSingle(bLabel.PrintingHeight) / 40);

            Code128Content c;
            int[] codes;
            float w = 60;
            float h = 40;

            float iPenWidth = 1;

            // Worked values: quiet zone (int)(60*0.05)=3, offsetY (int)(40*0.05)=2, yPosition
            // 20+2-2-2=18.
            int quiteZone = (int)(w * 0.05);
            float offsetX = 0f;
            float offsetY = (int)(h * 0.05);
            float yPosition = (float)(h / 2F + offsetY) - 2 - 2;
            float scaleRatio = 0.2f;
            // On the user tab the bars are taller and start higher: scaleRatio 0.25 and yPosition
            // 10+2=12.
            if (additional.SelectedTab == PrintingLabelAdditionalData.SelectedPage.pageUzytkownik) // dla zakladki Użytkownik podczas drukowania kupony
            {
                scaleRatio = 0.25f;
                yPosition = (float)(h / 4F + offsetY);
            }
            graf.FillRectangle(Brushes.White, 0, 0, w, h);

            // Bar height is 60*0.2=12 units by default, or ceil(15)=15 on the user tab.
            float barHeight = Convert.ToInt32(Math.Ceiling(Convert.ToSingle(w) * scaleRatio));

            // The prefix goes both into the encoded data and into the human-readable caption. It
            // is cleared for the user and location tabs, so only the article tab shows PBR or MP.
            string selectedOption = additional.RbPbr ? "PBR" : "MP"; // code128 fields
            string selectedOptions = additional.RbPbr ? "PBR" : "MP"; // additional text printing label

            if (additional.SelectedTab == PrintingLabelAdditionalData.SelectedPage.pageUzytkownik ||  // defining if show mp or pbr
                additional.SelectedTab == PrintingLabelAdditionalData.SelectedPage.pageLokalizacje)
            {
                selectedOption = "";
                selectedOptions = "";
            }

            c = new Code128Content(selectedOptions + bLabel.PrintingCode);
            codes = c.Codes;

            // Spreads the space between the two quiet zones over 11 modules per code. Example: 10
            // codes give (60-6)/110, about 0.49 units per module.
            iPenWidth = (w - (2 * quiteZone)) / (codes.Length * 11);
            float x = quiteZone;

            #region code generating

            for (int i = 0; i < codes.Length; i++)
            {
                int code = codes[i];
                // Each cPatterns row is read as four pairs of bar width and space width in
                // modules.
                for (int j = 0; j < 8; j += 2)
                {
                    float pattern = Code128Rendering.cPatterns[code, j] * iPenWidth;
                    float spacing = Code128Rendering.cPatterns[code, j + 1] * iPenWidth;
                    // A zero bar width draws nothing, but x still advances by the spacing.
                    if (pattern > 0.0F)
                    {
                        graf.FillRectangle(
                            Brushes.Black,
                            x + offsetX, yPosition,
                            pattern, barHeight);
                    }
                    x += pattern + spacing;
                }
            }

            #endregion code generating

            //offset for writting" price, location etc

            StringFormat stringFormat = new StringFormat();
            RectangleF rect;
            Font p;
            // Article layout, top to bottom: the name in the top quarter, then the custom text,
            // then the code under the bars. Price and location lines follow, each offset by
            // barHeight.
            if (additional.SelectedTab == PrintingLabelAdditionalData.SelectedPage.pageArtykul)
            {
                rect = new RectangleF(0, offsetY, w, h / 4);    // Title
                p = new Font("Arial", 10, FontStyle.Regular);
                stringFormat.LineAlignment = StringAlignment.Center;
                stringFormat.Alignment = StringAlignment.Center;      //Center the text in the rect.
                graf.DrawString(additional.WybranyArtykul.Nazwa, p, Brushes.Black, rect, stringFormat);
                // offsetY becomes 2+10-2=10, so the custom text sits in the band from 10 to 20.
                offsetY += (h / 4) - 2;
                rect = new RectangleF(0, offsetY, w, h / 4);    // teskt wlasny
                p = new Font("Arial", 14, FontStyle.Regular);
                stringFormat.Alignment = StringAlignment.Center;      //Center the text in the rect.
                stringFormat.LineAlignment = StringAlignment.Center;
                graf.DrawString(additional.TekstDoWydruku, p, Brushes.Black, rect, stringFormat);
                // The code caption starts right below the bars, at 18+12=30. Its alignment stays
                // Center from the earlier settings.
                rect = new RectangleF(0, yPosition + barHeight, w, barHeight);    // barcode
                p = new Font("Arial", 10f, FontStyle.Regular);
                stringFormat.LineAlignment = StringAlignment.Near;
                graf.DrawString(selectedOption + bLabel.PrintingCode, p, Brushes.Black, rect, stringFormat);
                // From here on the StringFormat keeps Center alignment and Near line alignment
                // from the settings above.
                p = new Font("Arial", 10, FontStyle.Regular);
                if (additional.CenaEtykietaChb) //cena chb
                {
                    // offsetY goes from 10 to 23, so the price rectangle starts at 23+12=35.
                    offsetY += (h / 4) + 3;                                             //  výpis ceny
                    rect = new RectangleF(0, offsetY + barHeight, w, h / 4);
                    graf.DrawString((additional.WybranyArtykul.CenaDetalicznaTekst + " " + additional.WybranyArtykul.WalutaSymbol + "/" + additional.WybranyArtykul.ZwrocJednMiar + " "), p, Brushes.Black, rect, stringFormat);
                }
                if (additional.LokalizacjaCheckBox)//lokalizacja chb
                {
                    float space = 5;
                    // Without a price, the location takes the price's slot: offsetY 10+13=23,
                    // giving y=35. With a price it sits 5 units lower, at 28+12=40.
                    if (!additional.CenaEtykietaChb)
                    {
                        space = (h / 4) + 3;
                    }
                    offsetY += space;
                    rect = new RectangleF(0, offsetY + barHeight, w, h / 4);    // vypis lokalizacji///
                    graf.DrawString(additional.LokalizacjaArtykulu + " ", p, Brushes.Black, rect, stringFormat);
                }
            }
            else
            {
                // The user tab and the location tab produce the same layout. The custom text is
                // aligned to the bottom of the top quarter.
                if (additional.SelectedTab == PrintingLabelAdditionalData.SelectedPage.pageUzytkownik)
                {
                    rect = new RectangleF(0, offsetY, w, h / 4);    // teskt wlasny
                    p = new Font("Arial", 14, FontStyle.Regular);
                    stringFormat.Alignment = StringAlignment.Center;      //Center the text in the rect.
                    stringFormat.LineAlignment = StringAlignment.Far;
                    graf.DrawString(additional.TekstDoWydruku, p, Brushes.Black, rect, stringFormat);
                    // offsetY becomes 2 + 2*(40/3) + 2, about 30.67, so the caption falls below
                    // bars that end at 12+15=27.
                    offsetY += (2 * (h / 3)) + 2;
                    rect = new RectangleF(0, offsetY, w, h);    // barcode
                    p = new Font("Arial", 10f, FontStyle.Regular);
                    stringFormat.LineAlignment = StringAlignment.Near;
                    graf.DrawString(selectedOption + bLabel.PrintingCode, p, Brushes.Black, rect, stringFormat);
                }
                else if (additional.SelectedTab == PrintingLabelAdditionalData.SelectedPage.pageLokalizacje)
                {
                    rect = new RectangleF(0, offsetY, w, h / 4);    // teskt wlasny
                    p = new Font("Arial", 14, FontStyle.Regular);
                    stringFormat.Alignment = StringAlignment.Center;      //Center the text in the rect.
                    stringFormat.LineAlignment = StringAlignment.Far;
                    graf.DrawString(additional.TekstDoWydruku, p, Brushes.Black, rect, stringFormat);
                    // Bars here run from 18 to 30, and the caption starts about 30.67.
                    offsetY += (2 * (h / 3)) + 2;
                    rect = new RectangleF(0, offsetY, w, h);    // barcode
                    p = new Font("Arial", 10f, FontStyle.Regular);
                    stringFormat.LineAlignment = StringAlignment.Near;
                    graf.DrawString(selectedOption + bLabel.PrintingCode, p, Brushes.Black, rect, stringFormat);
                }
                else
                {
                    // Only SelectedTab values outside the three named pages reach this branch. It
                    // draws no custom text, and the caption goes at 2+12=14.
                    rect = new RectangleF(0, offsetY + barHeight, w, h);
                    p = new Font("Arial", 14f, FontStyle.Regular);
                    stringFormat.LineAlignment = StringAlignment.Near;
                    stringFormat.Alignment = StringAlignment.Center;   // Center the text in the rect.
                    graf.DrawString(selectedOption + bLabel.PrintingCode, p, Brushes.Black, rect, stringFormat);
                }
            }
        }

        #endregion generating Code128BarCodes
    }
}
