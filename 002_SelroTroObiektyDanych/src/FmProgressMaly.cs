using System.Windows.Forms;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Małe okno "proszę czekać" pokazywane na czas długiej operacji.
    /// </summary>
    public class FmProgressMaly : Form
    {
        /// <param name="kroki">Liczba kroków operacji (pasek przesuwa się bez przerwy)</param>
        public FmProgressMaly(int kroki = 100)
        {
            Controls.Add(new ProgressBar { Style = ProgressBarStyle.Marquee, Maximum = kroki, Location = new System.Drawing.Point(12, 10), Size = new System.Drawing.Size(216, 20) });
            ClientSize = new System.Drawing.Size(240, 40);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            ShowInTaskbar = false;
            Name = "FmProgressMaly";
        }

        public void Pokaz()
        {
            Show();
            Application.DoEvents();
        }

        /// <summary>
        /// Hides the window: CLDokumentyDostawcy.PobierzFaktury shows the same window again for
        /// each account.
        /// </summary>
        public void Zamknij()
        {
            Hide();
        }
    }
}
