/*
 * Writes a three-page PDF with PdfSharp to a temporary file and checks that
 * CLFunkcjePdf.iloscStron counts its pages. It then checks that a null path, a missing file and
 * plain text all give 0; the file is deleted in finally.
 */
using System;
using System.IO;
using PdfSharp.Pdf;
using SelroTro.ObiektyDanych;
using Xunit;

namespace SelroTro.Tests
{
    public class PlikiTests
    {
        [Fact]
        public void IloscStron_PdfZapisanyPrzezPdfSharp_BledyJakoZero()
        {
            string plik = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pdf");
            try
            {
                using (var dokument = new PdfDocument())
                {
                    dokument.AddPage();
                    dokument.AddPage();
                    dokument.AddPage();
                    dokument.Save(plik);
                }
                // The path is padded with spaces and still opens, so the argument is trimmed
                // before use.
                Assert.Equal(3, CLFunkcjePdf.iloscStron(" " + plik + " "));

                // No path, a missing file and a file that is not a PDF all read as 0 pages.
                File.WriteAllText(plik, "to nie jest pdf");
                Assert.Equal(new[] { 0, 0, 0 }, new[] { CLFunkcjePdf.iloscStron(null), CLFunkcjePdf.iloscStron(plik + ".brak"), CLFunkcjePdf.iloscStron(plik) });
            }
            finally
            {
                File.Delete(plik);
            }
        }
    }
}
