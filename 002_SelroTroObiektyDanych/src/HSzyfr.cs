/*
 * Encrypts text with AES under a 32-byte key derived from the password and a random 16-byte salt
 * by Rfc2898DeriveBytes with 10000 iterations. The Base64 result holds the salt, then the IV, then
 * the ciphertext. DecryptString splits it at byte offsets 16 and 32 and rebuilds the same key, so
 * both methods depend on that layout and on UtworzAes.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Szyfrowanie tekstu AES kluczem wyprowadzonym z hasła; wynik w Base64 (sól i IV na początku).
    /// </summary>
    public static class HSzyfr
    {
        public static string EncryptString(string tekst, string klucz)
        {
            byte[] sol = new byte[16];
            using (var rng = RandomNumberGenerator.Create())
                rng.GetBytes(sol);
            using (Aes aes = UtworzAes(klucz, sol))
            using (var pamiec = new MemoryStream())
            {
                aes.GenerateIV();
                pamiec.Write(sol, 0, sol.Length);
                pamiec.Write(aes.IV, 0, aes.IV.Length);
                using (var strumien = new CryptoStream(pamiec, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] dane = Encoding.UTF8.GetBytes(tekst);
                    strumien.Write(dane, 0, dane.Length);
                }
                // The return comes after the CryptoStream block because disposing the stream
                // writes the final padded block. MemoryStream.ToArray still works after the stream
                // is closed.
                return Convert.ToBase64String(pamiec.ToArray());
            }
        }

        public static string DecryptString(string tekst, string klucz)
        {
            // Input that decodes to fewer than 32 bytes makes Array.Copy throw before any
            // decryption.
            byte[] dane = Convert.FromBase64String(tekst);
            byte[] sol = new byte[16];
            byte[] iv = new byte[16];
            Array.Copy(dane, 0, sol, 0, 16);
            Array.Copy(dane, 16, iv, 0, 16);
            using (Aes aes = UtworzAes(klucz, sol))
            {
                aes.IV = iv;
                using (ICryptoTransform deszyfrator = aes.CreateDecryptor())
                {
                    byte[] wynik = deszyfrator.TransformFinalBlock(dane, 32, dane.Length - 32);
                    return Encoding.UTF8.GetString(wynik);
                }
            }
        }

        private static Aes UtworzAes(string klucz, byte[] sol)
        {
            Aes aes = Aes.Create();
            using (var pochodna = new Rfc2898DeriveBytes(klucz, sol, 10000))
                aes.Key = pochodna.GetBytes(32);
            return aes;
        }
    }
}
