/*
 * Converts text to and from single bytes. Characters below 0x80 map to themselves, the Polish
 * letters in Bajty map to their table bytes, and anything else becomes '?'. Znaki is the inverse
 * of Bajty, filled once and used when decoding. MazoviaEncoding790 plugs both into Encoding, and
 * Konwertuj wraps it.
 */
using System.Collections.Generic;
using System.Text;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Strona kodowa Mazovia (polski DOS): ASCII do 0x7F, polskie litery na ich bajtach Mazovii.
    /// Znak spoza tabeli daje '?'.
    /// </summary>
    public static class MazoviaEncoding
    {
        internal static readonly Dictionary<char, byte> Bajty = new Dictionary<char, byte>
        {
            { 'ą', 0x86 }, { 'ć', 0x8D }, { 'Ą', 0x8F }, { 'Ę', 0x90 }, { 'ę', 0x91 }, { 'ł', 0x92 },
            { 'Ć', 0x95 }, { 'Ś', 0x98 }, { 'Ł', 0x9C }, { 'ś', 0x9E }, { 'Ź', 0xA0 }, { 'Ż', 0xA1 },
            { 'ó', 0xA2 }, { 'Ó', 0xA3 }, { 'ń', 0xA4 }, { 'Ń', 0xA5 }, { 'ź', 0xA6 }, { 'ż', 0xA7 }
        };

        internal static readonly Dictionary<byte, char> Znaki = new Dictionary<byte, char>();

        /// <summary>
        /// Field initializers run before this body, so Bajty is full when it is inverted. Bajty's
        /// byte values are all distinct, so no Znaki entry is overwritten.
        /// </summary>
        static MazoviaEncoding()
        {
            foreach (KeyValuePair<char, byte> para in Bajty)
                Znaki[para.Value] = para.Key;
        }

        public static byte[] Konwertuj(string tekst)
        {
            return new MazoviaEncoding790().GetBytes(tekst);
        }
    }

    /// <summary>
    /// Kodowanie Mazovia (strona 790) dla zapisu plików CSV.
    /// </summary>
    public class MazoviaEncoding790 : Encoding
    {
        public override int GetByteCount(char[] chars, int index, int count)
        {
            return count;
        }

        public override int GetBytes(char[] chars, int charIndex, int charCount, byte[] bytes, int byteIndex)
        {
            for (int i = 0; i < charCount; i++)
            {
                char znak = chars[charIndex + i];
                byte bajt;
                // For example, 'A' is copied unchanged, 'ż' is looked up in Bajty, and 'é', which
                // is not in the table, becomes '?'. Each char, even half of a surrogate pair,
                // gives exactly one byte, matching GetByteCount.
                bytes[byteIndex + i] = znak < 0x80 ? (byte)znak : MazoviaEncoding.Bajty.TryGetValue(znak, out bajt) ? bajt : (byte)'?';
            }
            return charCount;
        }

        public override int GetCharCount(byte[] bytes, int index, int count)
        {
            return count;
        }

        public override int GetChars(byte[] bytes, int byteIndex, int byteCount, char[] chars, int charIndex)
        {
            for (int i = 0; i < byteCount; i++)
            {
                byte bajt = bytes[byteIndex + i];
                char znak;
                // A byte from 0x80 up that is not in Znaki decodes to '?', so an unmapped
                // character comes back as '?' after a round trip.
                chars[charIndex + i] = bajt < 0x80 ? (char)bajt : MazoviaEncoding.Znaki.TryGetValue(bajt, out znak) ? znak : '?';
            }
            return byteCount;
        }

        public override int GetMaxByteCount(int charCount)
        {
            return charCount;
        }

        public override int GetMaxCharCount(int byteCount)
        {
            return byteCount;
        }
    }
}
