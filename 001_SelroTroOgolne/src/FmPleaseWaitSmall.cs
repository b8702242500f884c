/*
 * A borderless wait popup that runs its own modal message loop on a background thread, apart from
 * the caller's thread. Show starts that thread, which calls ShowDialog, and then waits until the
 * form is created. The Load handler copies MessageText into the label and positions the form by
 * DisplayMode relative to the saved owner. CloseDown sends Close back onto the popup's thread with
 * Invoke. The positioning helpers find the main form by walking ParentForm up to a form named
 * "FmMain" and allow for its menu and tool strips.
 */
using System;
using System.Threading;
using System.Windows.Forms;


namespace SelroTro.Ogolne
{
    public partial class FmPleaseWaitSmall : System.Windows.Forms.Form
    {
        /// <summary>
        /// Read only in the Load handler, so changing it after the form has loaded does not update
        /// the label.
        /// </summary>
        public String MessageText { get; set; }
        /// <summary>
        /// Used by AdjustLocation only when an owner is saved.
        /// </summary>
        public DisplayMode DisplayMode { get; set; }

        private Thread pwsThread;
        /// <summary>
        /// Set only by the owner-taking Show overload, and it stays set for later Show calls on the
        /// same instance.
        /// </summary>
        private System.Windows.Forms.Control _savedOwner;

        public FmPleaseWaitSmall()
        {
            InitializeComponent();
            DisplayMode = DisplayMode.CenterOnScreen;
        }

        public FmPleaseWaitSmall(String waitMessage)
        {
            InitializeComponent();
            MessageText = waitMessage;
            DisplayMode = DisplayMode.CenterOnScreen;
        }

        /// <summary>
        /// Runs on the popup's thread before the form is first displayed, so the label and position
        /// are set before it appears.
        /// </summary>
        private void FmPleaseWaitSmall_Load(object sender, EventArgs e)
        {
            if (lblMessage != null)
            {
                lblMessage.Text = MessageText;
                AdjustLocation();
            }
        }

        /// <summary>
        /// Returns once the form reports Created; the caller does not wait for the dialog to close.
        /// </summary>
        public void Show()
        {
            pwsThread = new Thread(new ThreadStart(_Show));
            // A background thread, so an open popup does not keep the process alive on exit.
            pwsThread.IsBackground = true;
            pwsThread.Start();
            WaitForCreated();
        }

        public void Show(System.Windows.Forms.Control owner, string waitMessage)
        {
            _savedOwner = owner;
            MessageText = waitMessage;
            pwsThread = new Thread(new ThreadStart(_Show));
            pwsThread.IsBackground = true;
            pwsThread.Start();
            WaitForCreated();
        }

        /// <summary>
        /// ShowDialog blocks this thread in a modal loop until CloseDown closes the form.
        /// </summary>
        private void _Show()
        {
            this.ShowDialog();
        }

        private delegate void WaitForCreatedCallback();

        /// <summary>
        /// Either branch ends only when Created is true. If the handle already exists on the popup
        /// thread, the check runs there through Invoke; otherwise the caller spins until it is
        /// created.
        /// </summary>
        private void WaitForCreated()
        {
            if (this.InvokeRequired)
            {
                WaitForCreatedCallback cb = new WaitForCreatedCallback(WaitForCreated);
                this.Invoke(cb, new object[] { });
            }
            else
            {
                do { } while (!this.Created); ;
            }
        }

        private delegate void CloseCallback();

        /// <summary>
        /// Does nothing when the form is not visible. From another thread it re-enters itself on
        /// the popup thread through Invoke, and any exception is swallowed.
        /// </summary>
        public void CloseDown()
        {
            try
            {
                if (this.Visible)
                {
                    if (this.InvokeRequired)
                    {
                        CloseCallback cb = new CloseCallback(CloseDown);
                        this.Invoke(cb, new object[] { });
                    }
                    else
                    {
                        if (this.Visible) Close();
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Called from Load; with no saved owner DisplayMode is ignored.
        /// </summary>
        public void AdjustLocation()
        {
            if (_savedOwner == null)
            {
                CenterOnScreen();
                return;
            }

            switch (DisplayMode)
            {
                case DisplayMode.CenterOnScreen:
                    CenterOnScreen();
                    break;
                case DisplayMode.CenterOverMainForm:
                    CenterOverMainForm();
                    break;
                case DisplayMode.CenterOverOwnerForm:
                    CenterOverOwnerForm();
                    break;
            }
        }

        private void CenterOnScreen()
        {
            try
            {
                // The owner's Location is relative to its parent for a child control. Example: a
                // 1920x1080 screen at 0,0 with a 300x92 form gives Left 960-150=810 and Top
                // 540-46=494.
                System.Windows.Forms.Screen s = _savedOwner != null
                    ? System.Windows.Forms.Screen.FromPoint(_savedOwner.Location)
                    : System.Windows.Forms.Screen.PrimaryScreen;
                StartPosition = FormStartPosition.Manual;
                Left = s.Bounds.Left + (s.Bounds.Width / 2) - ((Width / 2));
                Top = s.Bounds.Top + (s.Bounds.Height / 2) - ((Height / 2));
                if (_savedOwner != null)
                    Location.Offset(Left - (_savedOwner.Width / 2), Top - (_savedOwner.Height / 2));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void CenterOverMainForm()
        {
            try
            {
                // GetMainForm may return null, in which case the popup centres on the screen.
                System.Windows.Forms.Form mainForm = GetMainForm();
                if (mainForm == null)
                {
                    CenterOnScreen();
                    return;
                }
                StartPosition = FormStartPosition.Manual;
                // Example: a main form at 100,50 sized 1000x700 with a 300x92 popup gives Left
                // 100+500-150=450 and Top 50+350-46=354.
                Left = mainForm.Left + (mainForm.Width / 2) - ((Width / 2));
                Top = mainForm.Top + (mainForm.Height / 2) - ((Height / 2));
                Location.Offset(Left - (_savedOwner.Width / 2), Top - (_savedOwner.Height / 2));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Treats the owner form's Left and Top as offsets from the main form and adds the strip
        /// height from GetTopOffset; the position stays unchanged if either form is not found.
        /// Example: main at 0,0, owner at 200,100 sized 600x400, popup 300x92 and strips of 50 give
        /// Left 350 and Top 304.
        /// </summary>
        private void CenterOverOwnerForm()
        {
            try
            {
                System.Windows.Forms.Form mainForm = GetMainForm();
                System.Windows.Forms.Form ownerForm = _savedOwner.FindForm();
                if (mainForm != null && ownerForm != null)
                {
                    StartPosition = FormStartPosition.Manual;
                    Left = mainForm.Left + ownerForm.Left + (ownerForm.Width / 2) - ((Width / 2));
                    Top = mainForm.Top + ownerForm.Top + (ownerForm.Height / 2) - ((Height / 2)) + GetTopOffset(mainForm);
                    Location.Offset(0, GetTopOffset(mainForm));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Climbs ParentForm from the owner's form until a form named exactly "FmMain" is found. It
        /// returns null if the chain ends first or the owner is on no form.
        /// </summary>
        private System.Windows.Forms.Form GetMainForm()
        {
            System.Windows.Forms.Form mainForm = _savedOwner.FindForm();
            while (mainForm != null && mainForm.Name != "FmMain")
            {
                mainForm = mainForm.ParentForm;
            }
            return mainForm;
        }

        /// <summary>
        /// Sums the heights of the direct child controls "tSmenuGlowne" and "mSmenuGlowne". If
        /// either is missing, indexing the empty Find result throws and the result is 0, even when
        /// the other strip exists.
        /// </summary>
        private int GetTopOffset(System.Windows.Forms.Form main)
        {
            int menuStripHeight = 0, toolStripHeight = 0;
            try
            {
                toolStripHeight = main.Controls.Find("tSmenuGlowne", false)[0].Height;
                menuStripHeight = main.Controls.Find("mSmenuGlowne", false)[0].Height;
                return toolStripHeight + menuStripHeight;
            }
            catch (Exception)
            {
                return 0;
            }
        }
    }
}
