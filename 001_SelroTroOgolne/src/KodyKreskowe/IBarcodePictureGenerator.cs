/*
 * Builds a barcode bitmap from print text, code and option flags. The PictureBox is passed by ref,
 * so an implementation may replace it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SelroTro.Ogolne.KodyKreskowe;

public interface IBarcodePictureGenerator
{
    Bitmap GenerateBarcodePicture(ref PictureBox pictureBox1, string tekstDoWydruku, string kodDoWydruku, bool rbEan, bool rbUPC, bool rbPbr, bool isPageArticle, SelectedPrintingArticle wybranyArtykul, bool cenaEtykietaChb, bool lokalizacjaCheckBox, string lokalizacja);

}
