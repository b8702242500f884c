/*
 * A fixed-size dialog that shows a caption above a text box and returns the box's text as a file
 * name. The OK and Cancel buttons set the dialog result, and AcceptButton and CancelButton map
 * Enter and Escape to them.
 */
using System;
using System.Windows.Forms;

namespace SelroTro.Ogolne
{
    /// <summary>
    /// Asks for a file name on terminal-server sessions. The first argument is shown above the
    /// name box (an extension or a prompt), the second fills the box.
    /// </summary>
    public partial class FmNazwaPliku : System.Windows.Forms.Form
    {
        public string NazwaPliku
        {
            // Returns the text as typed, with no check, and it does so even after the dialog was
            // cancelled, so callers must test the dialog result first.
            get { return tbNazwaPliku.Text; }
        }

        public FmNazwaPliku(string opis, string nazwaPliku)
        {
            InitializeComponent();
            lblOpis.Text = opis;
            tbNazwaPliku.Text = nazwaPliku;
        }

        public void UstawNazwePliku(string nazwaPliku)
        {
            tbNazwaPliku.Text = nazwaPliku;
        }

        private void InitializeComponent()
        {
            this.lblOpis = new System.Windows.Forms.Label();
            this.tbNazwaPliku = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblOpis.AutoSize = true;
            this.lblOpis.Location = new System.Drawing.Point(12, 9);
            this.tbNazwaPliku.Location = new System.Drawing.Point(12, 28);
            this.tbNazwaPliku.Size = new System.Drawing.Size(300, 20);
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(156, 58);
            this.btnOK.Text = "OK";
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Location = new System.Drawing.Point(237, 58);
            this.btnAnuluj.Text = "Anuluj";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new System.Drawing.Size(324, 92);
            this.Controls.Add(this.lblOpis);
            this.Controls.Add(this.tbNazwaPliku);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAnuluj);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FmNazwaPliku";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblOpis;
        private System.Windows.Forms.TextBox tbNazwaPliku;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnAnuluj;
    }
}
