/*
 * Holds a barcode with its type and main-display flag, and validates check digits. It accepts 12-
 * and 13-digit codes and 15-character codes that start with "02". The check digit is always the
 * last character, and it is compared with a weighted digit sum computed over the characters
 * between the prefix and that digit.
 */
using System;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Klasa do obslugi kodow kreskowych
    /// </summary>
    public class CLKodKreskowy
    {
        public CLKodKreskowy(string _kod, string _typ, bool _glowny)
        {
            Typ = _typ;
            Kod = _kod;
            Glowny = _glowny;
        }

        /// <summary>
        /// Kod
        /// </summary>
        public string Kod { get; set; }

        /// <summary>
        /// Typ kodu kreskowego
        /// </summary>
        public string Typ { get; set; }

        /// <summary>
        /// Zmienna mowiaca czy kod jest wyswietlany glownie w programie
        /// </summary>
        public bool Glowny { get; set; }


        /// <summary>
        /// Returns "G" for a main code and "D" for any other.
        /// </summary>
        public string Glowny_Char{
            get
            {
                if (Glowny)
                    return "G";
                return "D";
            }
        }

        /// <summary>
        /// Metoda weryfikuje prawidlowosc podanego kodu kreskowego
        /// </summary>
        /// <param name="kod">Kod do sprawdzenia</param>
        public static bool PrzeliczSumeKontrolna(string kod)
        {
            // Any other length, or a 15-character code without the "02" prefix, is rejected before
            // any digit is parsed.
            if (kod.Length != 12 && kod.Length != 13 && (kod.Length != 15 || kod.Substring(0, 2) != "02"))
                return false;
            
            try
            {
                // A non-digit anywhere makes a parse throw, which the catch turns into false.
                int checkCifra = int.Parse(kod[kod.Length - 1].ToString());
                string normalizedKod = "";

                // For 15 characters, the two prefix characters and the check digit are dropped,
                // leaving 12 digits; otherwise only the check digit is dropped.
                if (kod.Length == 15)
                    normalizedKod = kod.Substring(2, (kod.Length - 3));
                else
                    normalizedKod = kod.Substring(0, (kod.Length - 1));
                
                int sum = 0;
                int cifra = 0;
                
                // Wyliczanie wagowe dla prefiksu wewnetrznego
                if (kod.Length == 15)
                {
                    // Positions are counted from the left starting at 1: even positions weigh 5
                    // and odd positions weigh 2.
                    for (int i = normalizedKod.Length; i >= 1; i--)
                    {
                        cifra = Convert.ToInt32(normalizedKod.Substring(i - 1, 1));

                        if (i % 2 == 0)
                            sum += cifra * 5;
                        else
                            sum += cifra * 2;
                    }
                }

                // Wyliczanie wagowe dla EAN13
                if (kod.Length == 13)
                {
                    // EAN-13 weighting: even positions weigh 3 and odd positions weigh 1. Example:
                    // for 4006381333931 the first 12 digits sum to 89.
                    for (int i = normalizedKod.Length; i >= 1; i--)
                    {
                        cifra = Convert.ToInt32(normalizedKod.Substring(i - 1, 1));

                        if (i % 2 == 0)
                            sum += cifra * 3;
                        else
                            sum += cifra;
                    }
                }

                // Wyliczanie wagowe dla EAN 12
                if (kod.Length == 12)
                {
                    // For 12 digits the weights are reversed: odd positions weigh 3 and even
                    // positions weigh 1, over the 11 data digits.
                    for (int i = 1; i <= normalizedKod.Length; i++)
                    {
                        cifra = Convert.ToInt32(normalizedKod.Substring(i - 1, 1));

                        if (i % 2 == 0)
                            sum += cifra;
                        else
                            sum += cifra * 3;
                    }
                }

                // The digit is whatever brings the sum up to a multiple of 10. A sum of 89 gives
                // (10 - 9) % 10 = 1, and a sum of 90 gives 0 rather than 10.
                int calcCifra = (10 - sum % 10) % 10;

                return (calcCifra == checkCifra);
            }
            catch
            {
                // Parse failures surface only as an invalid code.
                return false;
            }
        }
    }
}
