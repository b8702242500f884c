// Stand-in for the outside HOAMedia.Code128 library (not to be had here): the Code 128 code-set
// choice per character, symbol values and start/stop codes, written from its callers in
// Code128Content and from the Code 128 standard.
using System.Collections.Generic;
using SelroTro.ObiektyDanych;

namespace HOAMedia.Code128
{
    public static class Code128Code
    {
        public enum CodeSetAllowed { CodeA, CodeB, CodeAorB, CodeC }

        private const int cShift = 98;
        private const int cCodeB = 100;
        private const int cCodeA = 101;

        /// <summary>
        /// Control characters need set A, lower-case letters and the signs after them set B; the
        /// rest (space to '_') is in both.
        /// </summary>
        public static CodeSetAllowed CodesetAllowedForChar(int znak)
        {
            if (znak < 32)
                return CodeSetAllowed.CodeA;
            if (znak >= 96)
                return CodeSetAllowed.CodeB;
            return CodeSetAllowed.CodeAorB;
        }

        public static int StartCodeForCodeSet(CodeSet codeSet)
        {
            switch (codeSet)
            {
                case CodeSet.CodeA: return 103;
                case CodeSet.CodeB: return 104;
                default: return 105;
            }
        }

        public static int StopCode()
        {
            return 106;
        }

        /// <summary>
        /// Symbol values for one character in the current set. Set C holds only digit pairs, so a
        /// single character read in set C first switches to set B (or A for a control character).
        /// A character the current set lacks switches the set when the next one needs it too, else
        /// it is preceded by a shift. next is -1 after the last character.
        /// </summary>
        public static int[] CodesForChar(int znak, int next, ref CodeSet codeSet)
        {
            var kody = new List<int>();
            if (codeSet == CodeSet.CodeC)
            {
                codeSet = znak < 32 ? CodeSet.CodeA : CodeSet.CodeB;
                kody.Add(codeSet == CodeSet.CodeA ? cCodeA : cCodeB);
            }
            else if (!CharInSet(znak, codeSet))
            {
                CodeSet inny = codeSet == CodeSet.CodeA ? CodeSet.CodeB : CodeSet.CodeA;
                if (next != -1 && !CharInSet(next, codeSet))
                {
                    kody.Add(inny == CodeSet.CodeA ? cCodeA : cCodeB);
                    codeSet = inny;
                }
                else
                {
                    kody.Add(cShift);
                    kody.Add(CodeValueForChar(znak, inny));
                    return kody.ToArray();
                }
            }
            kody.Add(CodeValueForChar(znak, codeSet));
            return kody.ToArray();
        }

        private static bool CharInSet(int znak, CodeSet codeSet)
        {
            CodeSetAllowed dozwolony = CodesetAllowedForChar(znak);
            return dozwolony == CodeSetAllowed.CodeAorB
                || (dozwolony == CodeSetAllowed.CodeA && codeSet == CodeSet.CodeA)
                || (dozwolony == CodeSetAllowed.CodeB && codeSet == CodeSet.CodeB);
        }

        private static int CodeValueForChar(int znak, CodeSet codeSet)
        {
            if (codeSet == CodeSet.CodeA && znak < 32)
                return znak + 64;
            return znak - 32;
        }
    }
}
