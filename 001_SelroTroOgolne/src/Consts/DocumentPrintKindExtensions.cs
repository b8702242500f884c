/*
 * Converts a DocumentPrintKind to a one-character string built from its underlying value. The
 * default member, or any value not defined in the enum, yields an empty string instead.
 */
using System;

namespace SelroTro.Ogolne.Consts
{
    public static class DocumentPrintKindExtensions
    {
        public static string GetString(this DocumentPrintKind kind)
        {
            if (kind == default(DocumentPrintKind) || !Enum.IsDefined(typeof(DocumentPrintKind), kind))
                return string.Empty;

            return ((char)kind).ToString();
        }
    }
}
