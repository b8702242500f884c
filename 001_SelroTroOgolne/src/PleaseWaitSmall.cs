/*
 * Static front end over a single FmPleaseWaitSmall instance. Close discards that instance, so the
 * next Show builds a fresh form through CheckInstance and earlier MessageText, DisplayMode and
 * owner do not carry over.
 */
using System.Windows.Forms;

namespace SelroTro.Ogolne
{
    public static class PleaseWaitSmall
    {
        private static FmPleaseWaitSmall _pwsInstance = new FmPleaseWaitSmall();

        public static bool Visible
        {
            get { return _pwsInstance != null && _pwsInstance.Visible; }
        }

        /// <summary>
        /// On a fresh instance no owner is saved, so the popup centres on the primary screen.
        /// </summary>
        public static void Show()
        {
            CheckInstance();
            _pwsInstance.Show();
        }

        public static void Show(string waitMessage)
        {
            CheckInstance();
            _pwsInstance.MessageText = waitMessage;
            _pwsInstance.Show();
        }

        /// <summary>
        /// A two-argument call binds to this overload rather than the next one, because C# prefers
        /// the candidate that needs no default values.
        /// </summary>
        public static void Show(Control owner, string waitMessage)
        {
            CheckInstance();
            _pwsInstance.DisplayMode = DisplayMode.CenterOverOwnerForm;
            _pwsInstance.Show(owner, waitMessage);
        }

        public static void Show(Control owner, string waitMessage, DisplayMode mode = DisplayMode.CenterOverOwnerForm)
        {
            CheckInstance();
            _pwsInstance.DisplayMode = mode;
            _pwsInstance.Show(owner, waitMessage);
        }

        /// <summary>
        /// Calling it again after a close does nothing, since the instance is already null.
        /// </summary>
        public static void Close()
        {
            if (_pwsInstance != null)
            {
                _pwsInstance.CloseDown();
                _pwsInstance = null;
            }
        }

        private static void CheckInstance()
        {
            if (_pwsInstance == null)
            {
                _pwsInstance = new FmPleaseWaitSmall();
            }
        }
    }
}
