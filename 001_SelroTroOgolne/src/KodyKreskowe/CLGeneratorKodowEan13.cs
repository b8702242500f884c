/*
 * Turns a 13-digit string into a 95-module bar pattern and draws it. ZwrocPostacCyfrowa builds the
 * pattern, GenerujKodKreskowy scales it to an area and prints the caption under the bars, and
 * TworzBMP draws into a fixed white bitmap. The digits are stored twice, once for encoding and
 * once as the caption, so a subclass can change only the caption.
 */
using System.Drawing;

namespace SelroTro.Ogolne.KodyKreskowe
{
    /// <summary>
    /// Kod kreskowy EAN-13 z 13 cyfr kodu (z cyfrą kontrolną): 95 modułów, pierwsza cyfra
    /// wybiera parzystość lewej połowy.
    /// </summary>
    public class CLGeneratorKodowEan13 : CLGeneratorKodow
    {
        /// <summary>
        /// Seven-module patterns for each digit, indexed by the digit. wzorL and wzorG are the two
        /// left-half sets and wzorR is the right-half set.
        /// </summary>
        private static readonly string[] wzorL = { "0001101", "0011001", "0010011", "0111101", "0100011", "0110001", "0101111", "0111011", "0110111", "0001011" };
        private static readonly string[] wzorG = { "0100111", "0110011", "0011011", "0100001", "0011101", "0111001", "0000101", "0010001", "0001001", "0010111" };
        private static readonly string[] wzorR = { "1110010", "1100110", "1101100", "1000010", "1011100", "1001110", "1010000", "1000100", "1001000", "1110100" };
        /// <summary>
        /// Indexed by the first digit, which is never drawn as bars; each letter of its entry picks
        /// wzorL or wzorG for one of the six left digits.
        /// </summary>
        private static readonly string[] parzystosc = { "LLLLLL", "LLGLGG", "LLGGLG", "LLGGGL", "LGLLGG", "LGGLLG", "LGGGLL", "LGLGLG", "LGLGGL", "LGGLGL" };

        private string kod;
        protected string tekst;

        public CLGeneratorKodowEan13(string kod)
        {
            this.kod = kod;
            this.tekst = kod;
        }

        /// <summary>
        /// Moduły kodu: '1' pasek, '0' przerwa
        /// </summary>
        public string ZwrocPostacCyfrowa()
        {
            // int.Parse throws if the first character is not a digit, and the Substring calls
            // throw if kod has fewer than 13 characters.
            string wzorParzystosci = parzystosc[int.Parse(kod.Substring(0, 1))];
            string lewa = "";
            for (int i = 0; i < 6; i++)
                lewa += KonwertujDoPostaciCyfrowej(kod.Substring(i + 1, 1), wzorParzystosci[i] == 'L' ? wzorL : wzorG);
            // 3 guard + 6×7 left + 5 centre + 6×7 right + 3 guard gives 95 modules; the digits at
            // positions 7 to 12 always use wzorR.
            return "101" + lewa + "01010" + KonwertujDoPostaciCyfrowej(kod.Substring(7, 6), wzorR) + "101";
        }

        /// <summary>
        /// Rysuje paski na obszarze szerokosc x wysokosc od punktu poczatek, a pod nimi cyfry kodu.
        /// </summary>
        public void GenerujKodKreskowy(Graphics g, Point poczatek, float szerokosc, float wysokosc)
        {
            string moduly = ZwrocPostacCyfrowa();
            // TworzBMP passes a width of 190, so each of the 95 modules is 2 units wide.
            float modul = szerokosc / moduly.Length;
            // The bars take 80% of the height and the caption takes the rest; a height of 90 gives
            // 72 for the bars and 18 for the caption.
            float wysokoscPaska = wysokosc * 0.8f;
            for (int i = 0; i < moduly.Length; i++)
            {
                if (moduly[i] == '1')
                    g.FillRectangle(Brushes.Black, poczatek.X + i * modul, poczatek.Y, modul, wysokoscPaska);
            }
            using (Font czcionka = new Font("Arial", 8))
            using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center })
            {
                g.DrawString(tekst, czcionka, Brushes.Black, new RectangleF(poczatek.X, poczatek.Y + wysokoscPaska, szerokosc, wysokosc - wysokoscPaska), format);
            }
        }

        /// <summary>
        /// Obraz kodu: 2 piksele na moduł i margines 10 modułów z każdej strony.
        /// </summary>
        public Bitmap TworzBMP()
        {
            // The bitmap is 230 × 100: 190 for the bars plus 20 on each side, which is 10 modules
            // of 2 pixels each.
            Bitmap bmp = new Bitmap((95 + 20) * 2, 100);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                GenerujKodKreskowy(g, new Point(20, 5), 95 * 2, 90);
            }
            return bmp;
        }
    }
}
