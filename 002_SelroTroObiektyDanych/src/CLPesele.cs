/*
 * Holds the identity numbers linked to one counterparty, each with a row id, first name and
 * surname. The list is loaded from ZWKontrahent as pipe-delimited lines and turned back into the
 * same "id|number|first name|surname" format by ZwrocNumeryPeselDoZapisu. It also checks an
 * 11-digit number's check digit and compares two lists entry by entry.
 */
using SelroTro.Zwrotnica;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelroTro.ObiektyDanych
{
    public class CLPesele : List<CLPesele.CLPesel>
    {
        public CLPesele() { }

        /// <summary>
        /// Every returned string becomes one entry stamped with kontrId, in the order the strings
        /// come back.
        /// </summary>
        public CLPesele(int kontrId)
        {
            ZWKontrahent zwKontrahent = new ZWKontrahent();
            string[] strPesele = zwKontrahent.ZwrocNumeryPesel(kontrId);

            foreach (var pesel in strPesele)
            {
                // Fields are positional; a line with fewer than four parts throws, extra parts are
                // ignored, and a non-numeric first part makes Convert.ToInt32 throw.
                var tmp = pesel.Split('|');
                int peselId = Convert.ToInt32(tmp[0]);
                string peselStr = tmp[1];
                string imie = tmp[2];
                string nazwisko = tmp[3];

                Add(new CLPesel()
                {
                    KontrId = kontrId,
                    Pesel = peselStr,
                    PeselId = peselId,
                    Imie = imie,
                    Nazwisko = nazwisko
                });
            }
        }

        /// <summary>
        /// Output lines match the format the constructor parses.
        /// </summary>
        public string[] ZwrocNumeryPeselDoZapisu()
        {
            string[] result = this.Select(x => x.ZwrocLinieDoZapisu()).ToArray();
            return result;
        }

        /// <summary>
        /// A null argument throws on Length, and a non-digit character makes Convert.ToInt32 throw
        /// rather than return false.
        /// </summary>
        public static bool SprawdzPoprawnoscPesel(string iPesel)
        {
            if (iPesel.Length != 11)
                return false;

            int[] cyfraPeselu = new int[] { 1, 3, 7, 9 };
            int suma = 0;
            // Weights 1,3,7,9 repeat over the first ten digits; for "12345678903" the sum is 217,
            // 217 % 10 = 7, and the check digit is (10 - 7) % 10 = 3, which matches.
            for (int i = 0; i <= 9; i++)
                suma = suma + Convert.ToInt32(iPesel[i].ToString()) * cyfraPeselu[i % 4];
            suma %= 10;

            // The outer % 10 maps a remainder of 0 to a check digit of 0 instead of 10.
            int kontrolna = (10 - suma) % 10;
            return Convert.ToInt32(iPesel[10].ToString()) == kontrolna;
        }

        public static bool PorownajNumery(CLPesele numeryA, CLPesele numeryB)
        {
            // SequenceEqual needs the same count and order; PeselId and KontrId are ignored by the
            // comparer.
            var result = numeryA.SequenceEqual(numeryB, new CLPeselComparer());

            return result;
        }

        public class CLPesel
        {
            public int PeselId { get; set; }
            public string Pesel { get; set; }
            public int KontrId { get; set; }
            public string Imie { get; set; }
            public string Nazwisko { get; set; }

            public string ZwrocLinieDoZapisu()
            {
                string ret = string.Format("{0}|{1}|{2}|{3}", PeselId, Pesel, Imie, Nazwisko);

                return ret;
            }
        }

        /// <summary>
        /// Equality covers only the number, first name and surname, and GetHashCode hashes the same
        /// three fields so equal entries share a hash.
        /// </summary>
        public class CLPeselComparer : IEqualityComparer<CLPesel>
        {
            public bool Equals(CLPesel x, CLPesel y)
            {
                bool w1 = x.Pesel == y.Pesel && x.Imie == y.Imie && x.Nazwisko == y.Nazwisko;

                if (w1)
                    return true;
                else
                    return false;
            }

            public int GetHashCode(CLPesel obj)
            {
                if (obj == null)
                    return 0;

                // Overflow in the 17/31 multiply-add is allowed to wrap.
                unchecked
                {
                    int hash = 17;
                    hash = hash * 31 + (obj.Pesel == null ? 0 : obj.Pesel.GetHashCode());
                    hash = hash * 31 + (obj.Imie == null ? 0 : obj.Imie.GetHashCode());
                    hash = hash * 31 + (obj.Nazwisko == null ? 0 : obj.Nazwisko.GetHashCode());
                    return hash;
                }
            }

        }

    }
}
