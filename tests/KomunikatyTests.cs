/*
 * Tests CLKomunikaty's message texts and dialogs and the PleaseWaitSmall popup. Text lookups are
 * checked by id, variant and UI culture, and the culture is restored in finally. Dialog tests run
 * their body through Okna.NaWatkuSTA. Inside that body, Okna.Zamknij or Okna.Obsluz is given a
 * result or an action for the dialog opened within its using block. The dialog titles seen there
 * are compared with texts from ZwrocTekst.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SelroTro.Ogolne;
using SelroTro.Ogolne.Exceptions.Files;
using Xunit;

namespace SelroTro.Tests
{
    /// <summary>
    /// xUnit never runs test classes of one collection in parallel, so window tests in this
    /// collection do not overlap.
    /// </summary>
    [Collection("Okna")]
    public class KomunikatyTests
    {
        private readonly CLKomunikaty komunikaty = new CLKomunikaty();

        [Fact]
        public void ZwrocTekst_IPrzygotujKomunikat()
        {
            // Id 16 gives the text with a colon, and the overload with 1 gives it without.
            Assert.Equal("Telefony:", komunikaty.ZwrocTekst(16));
            Assert.Equal("Telefony", komunikaty.ZwrocTekst(16, 1));
            Assert.Equal("Czy chcesz usunąć kontrahenta ABC?", komunikaty.PrzygotujKomunikat(komunikaty.ZwrocTekst(100), "ABC"));
        }

        [Theory]
        [InlineData("pl-PL", 897, "")]
        [InlineData("en-GB", 897, "Brak tekstu nr: 897")]
        [InlineData("cs-CZ", 16, "Telefony:")]
        [InlineData("de-DE", 9999, "")]
        public void ZwrocTekst_KulturaIPusteTeksty(string kultura, int id, string oczekiwany)
        {
            var poprzednia = Thread.CurrentThread.CurrentUICulture;
            try
            {
                // The culture is changed for this thread only. Id 897 is expected to be empty
                // under pl-PL but to give a missing-text message under en-GB, cs-CZ to return the
                // same text 16 as the default, and 9999 to be empty under de-DE.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(kultura);
                Assert.Equal(oczekiwany, komunikaty.ZwrocTekst(id));
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = poprzednia;
            }
        }

        [Fact]
        public void ZwrocTekst_PozaZakresem_Wyjatek()
        {
            // Id 10000 surfaces as IndexOutOfRangeException rather than a message.
            Assert.Throws<IndexOutOfRangeException>(() => komunikaty.ZwrocTekst(10000));
            Assert.Throws<FormatException>(() => komunikaty.PrzygotujKomunikat("{1}", "a"));
        }

        [Fact]
        public void Informacja_IPytanie_NadOknemFmMain()
        {
            Okna.NaWatkuSTA(() =>
            {
                using (var fmMain = new Form { Name = "FmMain", Text = "FmMain" })
                {
                    // The form must be shown and named FmMain, because the next test shows
                    // Informacja throws NullReferenceException when it is not.
                    fmMain.Show();
                    string tytulInformacji = null, tytulPytania = null;
                    using (Okna.Zamknij(DialogResult.OK, f => tytulInformacji = f.Text))
                        komunikaty.Informacja("mx1");
                    DialogResult odpowiedz;
                    using (Okna.Zamknij(DialogResult.No, f => tytulPytania = f.Text))
                        odpowiedz = komunikaty.Pytanie("mx2");
                    // Information boxes are expected to carry text 113 as their title, and
                    // questions text 112.
                    Assert.Equal(komunikaty.ZwrocTekst(113), tytulInformacji);
                    Assert.Equal(komunikaty.ZwrocTekst(112), tytulPytania);
                    Assert.Equal(DialogResult.No, odpowiedz);
                }
            });
        }

        [Fact]
        public void Informacja_BezOknaFmMain_Wyjatek()
        {
            Okna.NaWatkuSTA(() => Assert.Throws<NullReferenceException>(() => komunikaty.Informacja("mx1")));
        }

        [Fact]
        public void OknaWyboruPlikow_OtwieraneIZamykane()
        {
            string katalog = Path.Combine(Path.GetTempPath(), "selrotro-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(katalog);
            try
            {
                Okna.NaWatkuSTA(() =>
                {
                    Form otwarte = null;
                    // Cancelling the open dialog makes GetFullPathToOpenFile throw
                    // IncorrectPathToOpenedFileException; otwarte confirms a dialog was really
                    // shown.
                    using (Okna.Zamknij(DialogResult.Cancel, f => otwarte = f))
                        Assert.Throws<IncorrectPathToOpenedFileException>(() => komunikaty.GetFullPathToOpenFile("Pliki CSV (*.csv)|*.csv"));
                    Assert.NotNull(otwarte);

                    string wybrany = Path.Combine(katalog, "raport.csv");
                    string zapis;
                    // The path typed into the save dialog comes back unchanged, while a cancelled
                    // save returns null instead of throwing, unlike the open case.
                    using (Okna.Obsluz(f => Okna.WpiszPlik(f, wybrany)))
                        zapis = komunikaty.GetFullPathToSaveFile("Pliki CSV (*.csv)|*.csv");
                    Assert.Equal(wybrany, zapis);

                    using (Okna.Zamknij(DialogResult.Cancel))
                        Assert.Null(komunikaty.GetFullPathToSaveFile("Pliki CSV (*.csv)|*.csv"));
                });
            }
            finally
            {
                Directory.Delete(katalog, true);
            }
        }

        [Fact]
        public void PleaseWaitSmall_PokazIZamknij()
        {
            // The popup is shown without an owner from the test thread.
            PleaseWaitSmall.Show("mx5");
            Assert.True(PleaseWaitSmall.Visible);
            Assert.Equal("mx5", TekstOknaCzekaj("mx5"));
            PleaseWaitSmall.Close();
            Assert.False(PleaseWaitSmall.Visible);
            // A second Close on a popup that is already closed must not throw.
            PleaseWaitSmall.Close();

            Okna.NaWatkuSTA(() =>
            {
                using (var fmMain = new Form { Name = "FmMain" })
                {
                    fmMain.Show();
                    // Shown over a form named FmMain, then over an unnamed form with
                    // CenterOverMainForm; the text must appear in both cases.
                    PleaseWaitSmall.Show(fmMain, "mx6");
                    Assert.Equal("mx6", TekstOknaCzekaj("mx6"));
                    PleaseWaitSmall.Close();
                }

                using (var okno = new Form())
                {
                    okno.Show();
                    PleaseWaitSmall.Show(okno, "mx7", DisplayMode.CenterOverMainForm);
                    Assert.Equal("mx7", TekstOknaCzekaj("mx7"));
                    PleaseWaitSmall.Close();
                }
            });
        }

        /// <summary>
        /// The popup joins Application.OpenForms and fills its label in Load, a moment after Show
        /// returns, so the label is read until it holds the text or 5 s pass; the last text read is
        /// given. The popup's thread may change the list while it is read; it is then read again.
        /// </summary>
        private static string TekstOknaCzekaj(string oczekiwany)
        {
            string tekst = null;
            for (int i = 0; i < 50 && tekst != oczekiwany; i++)
            {
                Thread.Sleep(100);
                try
                {
                    // Matching on Visible as well as the name skips a hidden popup left from an
                    // earlier show.
                    Form okno = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "FmPleaseWaitSmall" && f.Visible);
                    tekst = okno?.Controls["lblMessage"].Text;
                }
                catch (InvalidOperationException) { }
            }
            return tekst;
        }
    }
}
