using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelroTro.ObiektyDanych;
using SelroTro.Ogolne;
using Xunit;

namespace SelroTro.Tests
{
    /// <summary>
    /// The terminal-session file dialogs, opened as CLEksport and CLImport open them (filter, initial
    /// folder, file name), for a user who is no admin and may only browse the root folder given
    /// (the drive probing finds no drives here). A folder with one CSV file is listed.
    /// </summary>
    [Collection("StanGlobalny")]
    public class TerminalDialogiTests : IDisposable
    {
        private readonly User poprzedni = User.CurrentUser;
        // A short name: Mono hangs scrolling a combo box's text wider than the box.
        private readonly string katalog = Path.Combine(Path.GetTempPath(), "t" + Guid.NewGuid().ToString("N").Substring(0, 6));

        public TerminalDialogiTests()
        {
            User.CurrentUser = new User { Uzyt_id = 905, Admin = false };
            Directory.CreateDirectory(katalog);
            File.WriteAllText(Path.Combine(katalog, "stary.csv"), "a;b");
        }

        public void Dispose()
        {
            User.CurrentUser = poprzedni;
            Directory.Delete(katalog, true);
        }

        /// <summary>
        /// Shows the dialog on a UI thread; once its folder is listed, opens the subfolder given
        /// (which the list must show), then types the name and presses its accept button. Gives the
        /// file name it returned, or null. The caller makes the dialog: made on the UI thread, a
        /// second dialog's folder listing never reported back under Mono.
        /// </summary>
        private static string Wybierz(TerminalSaveFileDialog dialog, string nazwa, string podkatalog = null)
        {
            string wynik = null;
            Okna.NaWatkuSTA(() =>
            {
                var timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    if (!dialog.Visible || dialog.Controls["loader"].Visible)
                        return;
                    if (podkatalog != null)
                    {
                        // The folder's entry, with its icon, opened by the accept button.
                        ListViewItem folder = ((ListView)dialog.Controls["lvFiles"]).Items.Cast<ListViewItem>().Single(i => i.Text == podkatalog);
                        podkatalog = null;
                        folder.Selected = true;
                        ((Button)dialog.AcceptButton).PerformClick();
                        return;
                    }
                    timer.Stop();
                    dialog.Controls["cmbFileName"].Text = nazwa;
                    ((Button)dialog.AcceptButton).PerformClick();
                };
                timer.Start();
                using (timer)
                using (dialog)
                    if (dialog.ShowDialog() == DialogResult.OK)
                        wynik = dialog.FileName;
            });
            return wynik;
        }

        // The file-type box's value member is a hidden name, no member of the filter pair: its
        // selected value is the pair itself, whose text the dialogs take for the extension.
        private static readonly string filtr = new System.Collections.Generic.KeyValuePair<string, string>("CSV", "*.csv").ToString();

        [Fact]
        public void Zapis_NazwaWpisanaWPodkatalogu()
        {
            string pod = Directory.CreateDirectory(Path.Combine(katalog, "pod")).FullName;
            Assert.Equal(pod + MessageCatalog.mx(-967961169) + "raport" + filtr, Wybierz(
                new TerminalSaveFileDialog { Filter = "CSV|*.csv", InitialDirectory = katalog, RootDirectory = katalog, FileName = "eksport" }, "raport", "pod"));
        }

        [Fact]
        public void Otwarcie_NazwaWpisanaWKataloguGlownym()
        {
            Assert.Equal(katalog + "\\stary" + filtr.Replace("*", ""), Wybierz(
                new TerminalOpenFileDialog { Filter = "CSV|*.csv", InitialDirectory = katalog, RootDirectory = katalog }, "stary"));
        }
    }
}
