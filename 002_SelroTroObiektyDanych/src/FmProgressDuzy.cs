/*
 * Builds a progress window with a label and two bars. The upper bar counts stages one step at a
 * time, and the lower bar counts steps within the current stage. Anuluj only sets a flag for the
 * caller to poll. KrokGlowny never resets the lower bar, so for each new stage it must be set back
 * with ResetDolny before Krok, together with UstawZakres when the step count changes.
 */
using System.Windows.Forms;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Okno postępu z dwoma paskami: główny (etapy) i dolny (kroki etapu), z przyciskiem Anuluj.
    /// </summary>
    public class FmProgressDuzy : Form
    {
        private ProgressBar pbGlowny;
        private ProgressBar pbDolny;
        private Label lbTekst;

        /// <param name="tytul">Tytuł okna</param>
        /// <param name="maksimumDolny">Liczba kroków dolnego paska</param>
        /// <param name="maksimumGlowny">Liczba etapów głównego paska</param>
        /// <param name="naWierzchu">Okno na wierzchu</param>
        public FmProgressDuzy(string tytul, int maksimumDolny, int maksimumGlowny, bool naWierzchu = false)
        {
            lbTekst = new Label { Location = new System.Drawing.Point(12, 8), Size = new System.Drawing.Size(360, 18) };
            pbGlowny = new ProgressBar { Minimum = 0, Maximum = maksimumGlowny, Step = 1, Location = new System.Drawing.Point(12, 30), Size = new System.Drawing.Size(360, 23) };
            pbDolny = new ProgressBar { Minimum = 0, Maximum = maksimumDolny, Step = 1, Location = new System.Drawing.Point(12, 60), Size = new System.Drawing.Size(360, 23) };
            // Unlike in FmProgress, the button is not kept in a field, so this window has no
            // method to hide it.
            Button btAnuluj = new Button { Text = "Anuluj", Location = new System.Drawing.Point(297, 90) };
            btAnuluj.Click += (s, e) => Anuluj = true;
            Controls.AddRange(new Control[] { lbTekst, pbGlowny, pbDolny, btAnuluj });
            Text = tytul;
            TopMost = naWierzchu;
            ClientSize = new System.Drawing.Size(384, 122);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            ShowInTaskbar = false;
            Name = "FmProgressDuzy";
        }

        /// <summary>
        /// Ustawiane przyciskiem Anuluj.
        /// </summary>
        public bool Anuluj { get; private set; }

        public void Pokaz()
        {
            Show();
            Application.DoEvents();
        }

        public void ZmienTekst(string tekst)
        {
            // The text goes to the label above the bars, and the window title keeps the value set
            // from tytul.
            lbTekst.Text = tekst;
            Application.DoEvents();
        }

        /// <summary>
        /// Nowa liczba kroków dolnego paska.
        /// </summary>
        public void UstawZakres(int maksimum)
        {
            pbDolny.Maximum = maksimum;
        }

        public void ResetDolny()
        {
            // ResetDolny does not call DoEvents, so the emptied bar appears only at the next
            // DoEvents, for example in Krok.
            pbDolny.Value = 0;
        }

        public void KrokGlowny()
        {
            pbGlowny.PerformStep();
            Application.DoEvents();
        }

        public void Krok()
        {
            pbDolny.PerformStep();
            Application.DoEvents();
        }

        public void Zamknij()
        {
            Close();
        }
    }
}
