using System;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace SelroTro.Tests
{
    /// <summary>
    /// Runs WinForms code on an STA thread and answers the modal dialogs it opens.
    /// </summary>
    internal static class Okna
    {
        public static void NaWatkuSTA(Action akcja)
        {
            Exception blad = null;
            var watek = new Thread(() =>
            {
                try { akcja(); }
                catch (Exception e) { blad = e; }
            });
            watek.SetApartmentState(ApartmentState.STA);
            watek.IsBackground = true;
            watek.Start();
            if (!watek.Join(TimeSpan.FromSeconds(60)))
                throw new TimeoutException("Okno dialogowe nie zostało zamknięte");
            if (blad != null)
                ExceptionDispatchInfo.Capture(blad).Throw();
        }

        /// <summary>
        /// A timer on the calling UI thread that hands the first open dialog of this thread (any
        /// visible form but FmMain and the progress windows) to obsluz once; the dialog's modal loop runs the tick.
        /// </summary>
        public static System.Windows.Forms.Timer Obsluz(Action<Form> obsluz)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                Form okno = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Name != "FmMain" && !f.Name.StartsWith("FmProgress") && !f.InvokeRequired);
                if (okno == null)
                    return;
                timer.Stop();
                obsluz(okno);
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Answers Mono's Save/Open file dialog: types the path into its file-name box and presses
        /// its accept button.
        /// </summary>
        public static void WpiszPlik(Form dialog, string sciezka)
        {
            dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = sciezka;
            ((Button)dialog.AcceptButton).PerformClick();
        }

        public static System.Windows.Forms.Timer Zamknij(DialogResult wynik, Action<Form> podglad = null)
        {
            return Obsluz(f =>
            {
                podglad?.Invoke(f);
                f.DialogResult = wynik;
            });
        }
    }
}
