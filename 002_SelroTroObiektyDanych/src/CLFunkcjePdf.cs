/*
 * Counts the pages of a PDF file with PdfSharp, returning 0 for an empty path, a missing file, or
 * any error while reading.
 */
using System;
using PdfSharp.Pdf; 
using PdfSharp.Pdf.IO; 

namespace SelroTro.ObiektyDanych
{
    public class CLFunkcjePdf
    {
        public CLFunkcjePdf()
	    {
	    }

        /// <summary>
        /// Any exception, such as a damaged or locked file, is turned into 0, so a result of 0
        /// cannot distinguish a failure from a zero-page document.
        /// </summary>
        public static int iloscStron(string iPathToPDF)
        {
            try
            {
                return PoliczStrony(iPathToPDF);
            }
            catch (Exception)
            {
                return 0; 
            }
        }

        private static int PoliczStrony(string iPathToPDF)
        {
            int response;
            if (string.IsNullOrEmpty(iPathToPDF))
            {
                response = 0;
            }
            else
            {
                // Surrounding whitespace is trimmed before the existence check and the open.
                string fullPath = iPathToPDF.Trim();
                if (!System.IO.File.Exists(fullPath))
                {
                    response = 0;
                }
                else
                {
                    // InformationOnly opens the document only to read its structure and metadata;
                    // using disposes the reader once PageCount has been read.
                    using (PdfDocument document = PdfReader.Open(fullPath, PdfDocumentOpenMode.InformationOnly))
                    {
                        response = document.PageCount;
                    }
                }
            }
            return response;
        }
    }
}
