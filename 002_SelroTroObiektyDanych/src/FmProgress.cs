/*
 * Builds a small progress window in code: a bar from 0 to a given maximum that moves by a fixed
 * step, and an Anuluj button that only raises a flag. The work runs on the UI thread, so Pokaz,
 * ZmienTekst and Krok each call Application.DoEvents to repaint and let a button click through.
 * The caller polls Anuluj between steps and calls Zamknij when done.
 */
using System.Windows.Forms;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Okno postępu: tytuł, pasek od 0 do maksimum przesuwany o krok.
    /// </summary>
    public class FmProgress : Form
    {
        private ProgressBar pbPostep;
        private Button btAnuluj;

        /// <param name="tytul">Tytuł okna</param>
        /// <param name="maksimum">Liczba kroków</param>
        /// <param name="krok">Wielkość jednego kroku</param>
        /// <param name="naWierzchu">Okno na wierzchu</param>
        public FmProgress(string tytul, int maksimum, int krok, bool naWierzchu = false)
        {
            // Step is the size of each Krok: with maksimum 10 and krok 2, five Krok calls fill the
            // bar.
            pbPostep = new ProgressBar { Minimum = 0, Maximum = maksimum, Step = krok, Location = new System.Drawing.Point(12, 12), Size = new System.Drawing.Size(360, 23) };
            btAnuluj = new Button { Text = "Anuluj", Location = new System.Drawing.Point(297, 41) };
            btAnuluj.Click += (s, e) => Anuluj = true;
            Controls.Add(pbPostep);
            Controls.Add(btAnuluj);
            Text = tytul;
            TopMost = naWierzchu;
            ClientSize = new System.Drawing.Size(384, 73);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            // Without a control box the user cannot close the window. Anuluj is the only input,
            // and it leaves closing to the caller.
            ControlBox = false;
            ShowInTaskbar = false;
            Name = "FmProgress";
        }

        /// <summary>
        /// Ustawiane przyciskiem Anuluj.
        /// </summary>
        public bool Anuluj { get; private set; }

        public void ZmienTekst(string tekst)
        {
            // ZmienTekst changes the window title, because the window has no label.
            Text = tekst;
            Application.DoEvents();
        }

        /// <summary>
        /// Nowa liczba kroków paska.
        /// </summary>
        public void UstawZakres(int maksimum)
        {
            pbPostep.Maximum = maksimum;
        }

        public void UkryjAnuluj()
        {
            btAnuluj.Visible = false;
        }

        public void Pokaz()
        {
            Show();
            Application.DoEvents();
        }

        public void Krok()
        {
            pbPostep.PerformStep();
            Application.DoEvents();
        }

        public void Zamknij()
        {
            Close();
        }
    }
}
