/*
 * Turns an ASCII string into the sequence of Code 128 symbol values: a start code, the codes for
 * each character, a checksum and a stop code. The constructor computes the sequence once, and
 * Codes returns that same array every time. GetContent picks the starting code set from the first
 * two characters through ContentCodeset. It then lets Code128Code.CodesForChar emit each
 * character's codes, passing the current set by ref.
 */
using System.Text;

using HOAMedia.Code128;

namespace SelroTro.ObiektyDanych
{
    public class Code128Content
    {
        public Code128Content(string AsciiData)
        {
            codes = GetContent(AsciiData);
        }

        private int[] codes;
        public int[] Codes
        {
            get
            {
                return this.codes;
            }
        }

        private int[] GetContent(string data)
        {
            // Encoding.ASCII replaces any character outside ASCII with '?', so such input is
            // encoded as question marks rather than rejected.
            var bytes = System.Text.Encoding.ASCII.GetBytes(data);
            // Find codeset for first 2 chars
            Code128Code.CodeSetAllowed codeTo = bytes.Length > 0
                ? Code128Code.CodesetAllowedForChar(bytes[0])
                : Code128Code.CodeSetAllowed.CodeC;
            // A missing first or second byte counts as CodeC. An empty string therefore scores 0
            // in ContentCodeset and starts in CodeC.
            Code128Code.CodeSetAllowed codeAfter = bytes.Length > 1
                ? Code128Code.CodesetAllowedForChar(bytes[1])
                : Code128Code.CodeSetAllowed.CodeC;
            // Inital code set:
            CodeSet currentCodeSet = ContentCodeset(codeTo, codeAfter);
            
            // The capacity covers the start code, checksum and stop code. The list grows past this
            // if characters produce more than one code each.
            var codings = new System.Collections.ArrayList(bytes.Length + 3);
            // Add start code for current code set
            codings.Add(Code128Code.StartCodeForCodeSet(currentCodeSet));
            for (int i = 0; i < bytes.Length; i++)
            {
                int curr = bytes[i];
                // -1 marks the last character, which has no following character to look ahead to.
                int next = (bytes.Length > i + 1 ? bytes[i + 1] : -1);
                // currentCodeSet is passed by ref, so a set chosen while encoding this character
                // carries over to the next iteration.
                codings.AddRange(Code128Code.CodesForChar(curr, next, ref currentCodeSet));
            }
            
            // calculate checksum:
            int chksum = (int)codings[0];
            // The start code has weight 1 and each later code has weight equal to its position.
            // For example, codes [104, 33, 34] give 104 + 33 + 2*34 = 205, and 205 % 103 = 102.
            for (int i = 1; i < codings.Count; i++)
                chksum += i * (int)codings[i];
            codings.Add(chksum % 103);
            
            // Add stop code
            codings.Add(Code128Code.StopCode());

            //convert to array
            int[] retCodeArray = codings.ToArray(typeof(int)) as int[];
            return retCodeArray;
        }

        /// <summary>
        /// Determain best fitted code set for content
        /// </summary>
        CodeSet ContentCodeset(Code128Code.CodeSetAllowed StartSymbol, Code128Code.CodeSetAllowed secondSymbol)
        {
            int notSymbols = 0;
            notSymbols += StartSymbol == Code128Code.CodeSetAllowed.CodeA ? 1 : 0;
            notSymbols += (StartSymbol == Code128Code.CodeSetAllowed.CodeB ? -1 : 0);  // Hack to resolve conflict
            notSymbols += secondSymbol == Code128Code.CodeSetAllowed.CodeA ? 1 : 0;
            notSymbols += (secondSymbol == Code128Code.CodeSetAllowed.CodeB ? -1 : 0);  // Hack to resolve conflict

            // Each CodeA symbol adds 1 and each CodeB symbol subtracts 1. Two CodeA characters
            // score 2 and give CodeB, while one CodeA plus one CodeB scores 0 and gives CodeC.
            return (CodeSet)(notSymbols <= 0 ? CodeSet.CodeC : CodeSet.CodeB);
        }
    }
}
