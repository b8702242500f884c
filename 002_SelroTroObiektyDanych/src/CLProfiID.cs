/*
 * Issues and checks a key pair. DajKlucze draws a random 15-letter Key2, then derives Key1 as a
 * hex SHA-256 of Fiks, the db field, Cyvedor, Key2 and a date string. SprawdzKlucze recomputes
 * Key1 from the same inputs and compares the results.
 */
using System;
using System.Text;
using SelroTro.Ogolne;
using System.Security.Cryptography;

namespace SelroTro.ObiektyDanych
{
    public class CLProfiID
    {
        private static readonly RandomNumberGenerator random = RandomNumberGenerator.Create();
        private string db = "SALT_PLACEHOLDER";

        public CLProfiID()
        {
            
        }

        public CLProfiKody DajKlucze(CLProfiDane profiDane)
        {
            var kody = new CLProfiKody();
            kody.Key2 = ZrobKlucze();
            kody.Key1 = createKey1(profiDane,kody.Key2);
            return kody;
        }

        private string createKey1(CLProfiDane profiDane, string key2)
        {
            string text = profiDane.Fiks + db + profiDane.Cyvedor + key2 + createKey1();
            var result = string.Empty;

            using (SHA256 sha1 = new SHA256Managed())
            {
                // ASCII encoding maps every non-ASCII character to '?', so distinct such
                // characters hash alike.
                var textData = System.Text.Encoding.ASCII.GetBytes(text);
                // The digest comes as dash-separated uppercase hex pairs; removing the dashes
                // leaves 64 characters.
                result = BitConverter.ToString(sha1.ComputeHash(textData));
                result = result.Replace(@"-", String.Empty);
            }
            return result;
        }

        public bool SprawdzKlucze(CLProfiDane profiDane, CLProfiKody kody)
        {
            string _key1 = createKey1(profiDane, kody.Key2);
            if (_key1 == kody.Key1)
                return true;
            else
                return false;
        }

        private string createKey1()
        {
            // Only the year and month of local time go in, so a pair checked in a later month than
            // issued no longer matches.
            string key1 = DateTime.Now.Year.ToString();
            key1 += DateTime.Now.Month.ToString();
            key1 += DateTime.Now.Month.ToString();
            return key1;
        }

        private string ZrobKlucze()
        {
            StringBuilder builder = new StringBuilder();
            byte[] bajty = new byte[4];
            char ch;
            for (int i = 0; i < 15; i++)
            {
                random.GetBytes(bajty);
                // A random 32-bit value modulo 26 is added to 65, so 27 gives 1 and then 'B';
                // every letter falls in A to Z.
                ch = Convert.ToChar(65 + (int)(BitConverter.ToUInt32(bajty, 0) % 26));
                builder.Append(ch);
            }
            return builder.ToString();
        }
    }

}
