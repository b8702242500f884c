/*
 * Extends CLEksport with file reading. The user picks a file through a dialog, or a path is
 * supplied directly, and the XML file is then loaded into an object of type T through
 * Serializer<T>.Load. In a remote-desktop session, the dialog is the TerminalOpenFileDialog and a
 * supplied path is redirected to the client's drives under TSClient. The dialog filter is built
 * from the inherited filtry entries for the requested file types. A cancelled dialog or a path to
 * a file that does not exist yields an empty path, in which case nothing is loaded and the out
 * object stays null.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SelroTro.Ogolne;

namespace SelroTro.ObiektyDanych
{
    public class CLImport : CLEksport
    {
        public CLImport()
        {
        }

        /// <summary>
        /// Metoda znajdujaca folder dla raportow
        /// </summary>
        private string WybierzLokalizacjePliku(string nazwaPliku, TypyPlikow[] filtryPlikow)
        {
            // Uses CLOgolne.SciezkaRaportow as the directory the dialog starts in.
            string response = this.WybierzLokalizacjePliku(nazwaPliku, filtryPlikow, CLOgolne.SciezkaRaportow);
            return response;
        }

        /// <summary>
        /// Each requested type's filtry entry is appended with a '|' separator and the trailing '|'
        /// is trimmed, so two types give "entry1|entry2". In a remote-desktop session the initial
        /// directory is always applied; locally it is applied only when
        /// CLOgolne.UwzglednijDomyslnaSciezke is set and the path is not empty.
        /// </summary>
        private string WybierzLokalizacjePliku(string nazwaPliku, TypyPlikow[] filtryPlikow, string domyslnaSciezka)
        {
            string wybranyPlik = string.Empty;
            string filtr = string.Empty;
            int t = 0;
            while (t < filtryPlikow.Length)
            {
                filtr = filtr + this.filtry[filtryPlikow[t]] + "|";
                t++;
            }
            filtr = filtr.TrimEnd(new char[]
            {
            '|'
            });
            if (SystemInformation.TerminalServerSession)
            {
                TerminalOpenFileDialog z = new TerminalOpenFileDialog();
                z.Filter = filtr;
                z.InitialDirectory = domyslnaSciezka;
                if (!string.IsNullOrEmpty(nazwaPliku))
                {
                    z.FileName = nazwaPliku;
                }
                if (z.ShowDialog() == DialogResult.OK)
                {
                    wybranyPlik = z.FileName;
                }
            }
            else
            {
                OpenFileDialog x = new OpenFileDialog();
                // RestoreDirectory puts the process's current directory back after the dialog
                // closes, so later relative paths are not affected by where the user browsed.
                x.RestoreDirectory = true;
                x.Filter = filtr;
                if (CLOgolne.UwzglednijDomyslnaSciezke && !string.IsNullOrEmpty(domyslnaSciezka))
                {
                    x.InitialDirectory = domyslnaSciezka;
                }
                if (!string.IsNullOrEmpty(nazwaPliku))
                {
                    x.FileName = nazwaPliku;
                }
                if (x.ShowDialog() == DialogResult.OK)
                {
                    wybranyPlik = x.FileName;
                }
            }
            // File.Exists("") is false, so a cancelled dialog and a typed name for a file that
            // does not exist both end up as an empty string.
            if (!File.Exists(wybranyPlik))
            {
                wybranyPlik = string.Empty;
            }
            return wybranyPlik;
        }


        /// <summary>
        /// obiektKlasy is set to null first, so the out parameter has a value on every path,
        /// including a cancelled dialog. otworzOknoOdczytu chooses between showing the dialog, with
        /// nazwaPliku as the suggested name, and using nazwaPliku directly as the path.
        /// </summary>
        public void DeserializujXML<T>(string nazwaPliku, bool otworzOknoOdczytu, out T obiektKlasy) where T : class
        {
            string filePath = string.Empty;
            obiektKlasy = default(T);
            if (otworzOknoOdczytu)
            {
                filePath = this.WybierzLokalizacjePliku(nazwaPliku, new TypyPlikow[]
                {
                TypyPlikow.XML
                });
            }
            else
            {
                // In a remote-desktop session, a path given without a dialog is redirected to the
                // client's drives under TSClient, unless it already points there. Leading
                // backslashes are stripped first, so "\x.xml" becomes "\\TSClient\x.xml". A null
                // nazwaPliku throws here.
                if (SystemInformation.TerminalServerSession && !nazwaPliku.ToUpper().StartsWith("\\\\TSCLIENT\\"))
                {
                    filePath = "\\\\TSClient\\" + nazwaPliku.TrimStart(new char[]
                    {
                    '\\'
                    });
                }
                else
                {
                    filePath = nazwaPliku;
                }
            }
            // An empty path skips loading entirely, so callers must check obiektKlasy for null.
            if (!string.IsNullOrEmpty(filePath))
            {
                obiektKlasy = Serializer<T>.Load(filePath);
            }
        }
    }
}
