using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;

namespace SelroTro.Ogolne.KodyKreskowe
{
    /// <summary>
    /// Klasa bazowa dla innych klas typu CLGeneratorKodow
    /// </summary>
    /// <remarks>
    /// <para>Klasa uzywana tylko do kodów kreskowych</para>
    /// <para>Klasa porpwadzi obsługę kodowania cyfrowego kodu zgodnie z określonym wzorcem</para>
    /// </remarks>
    /// <seealso cref="CLGeneratorKodowEan13"/>
    /// <seealso cref="CLGeneratorKodowUPCA"/>
    public class CLGeneratorKodow
    {
        /// <summary>
        /// Metoda dokonuje konwersji podanego cyfrowego kodu do postaci wzorca cyfrowej posaci kodu kreskowego
        /// </summary>
        /// <param name="numer">Kod do konwersji</param>
        /// <param name="wzorKodowania">Wzorzec kodowania kodu</param>
        /// <returns>Kod postaci cyfrowej</returns>
        internal string KonwertujDoPostaciCyfrowej(string numer, string[] wzorKodowania)
        {
            StringBuilder sb = new StringBuilder();

            int cyfra = 0;

            // Each character must be a digit 0–9 that indexes wzorKodowania, and a non-digit makes
            // Convert.ToInt32 throw FormatException. For example, "12" gives wzorKodowania[1] +
            // wzorKodowania[2], and an empty string gives "".
            for (int i = 0; i < numer.Length; i++)
            {
                cyfra = Convert.ToInt32(numer.Substring(i, 1));
                sb.Append(wzorKodowania[cyfra]);
            }
            return sb.ToString();
        }
    }
}
