using System.Windows.Forms;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Klasa kontrolki diatworzącej akcję
    /// </summary>
    public class MenuAction
    {
        private ToolStripMenuItem MainControl = null;
        private ToolStripMenuItem ContextMenu = null;
        private ToolStripButton Button = null;
        private Button okButton = null;

        private string m_caption = string.Empty;
        private string m_nazwa = string.Empty;
        private string m_Hint = string.Empty;
        private string m_kodAkcji = string.Empty;

        private bool m_Enabled = true;
        private bool m_Checked = false;
        private bool m_Visible = true;

        /// <summary>
        /// koonstruktor dla akcji dla wszytskich elementów
        /// </summary>
        /// <param name="Nazwa">Nazwa akcji</param>
        /// <param name="mmi">Meni właściwe</param>
        /// <param name="cmi">Menu kontekstowe</param>
        /// <param name="tb">Guzik</param>
        /// <param name="caption">Tekst</param>
        /// <param name="hint">Podpowiedź</param>
        /// <param name="kod">Kod prawa</param>
        public MenuAction(string Nazwa, ToolStripMenuItem mmi, ToolStripMenuItem cmi, ToolStripButton tb, string caption, string hint, string kod)
        {
            this.m_nazwa = Nazwa;
            this.MainControl = mmi;
            this.ContextMenu = cmi;
            this.Button = tb;
            this.okButton = null;

            this.m_kodAkcji = kod;
            if (kod == string.Empty)
            {
                // An empty code is replaced by the administrator code, so the action needs the
                // administrator right.
                this.m_kodAkcji = "PANEL-ADMINISTRATORA"; //stanowcze minimum
            }

            this.Caption = caption;
            this.Hint = hint;
            this.Enabled = true;
        }

        /// <summary>
        /// Konstruktor dla okna typu dialogowego
        /// </summary>
        public MenuAction(string Nazwa, ToolStripMenuItem cmi, Button tb, string caption, string hint, string kod)
        {
            this.m_nazwa = Nazwa;
            this.MainControl = null;
            this.ContextMenu = cmi;
            this.Button = null;
            this.okButton = tb;

            // Unlike the other constructor an empty code is kept as is, and CzyMaPrawoDostepu
            // always grants an empty code.
            this.m_kodAkcji = kod;

            this.Caption = caption;
            this.Hint = hint;
            this.Enabled = true;
        }

        /// <summary>
        /// Konstruktor na potrzeby SprawdzPrawo
        /// </summary>
        /// <param name="kod"></param>
        public MenuAction(string kod)
        {
            // No controls are attached; the object exists only to answer the rights question, and
            // Enabled keeps its default true.
            this.MainControl = null;
            this.ContextMenu = null;
            this.Button = null;
            this.okButton = null;

            this.m_kodAkcji = kod;

            
            this.Caption = string.Empty;
            this.Hint = string.Empty;
        }


        
        #region "public properties" //-----------------------------------------------

        public string Caption
        {
            get { return m_caption; }
            set
            {
                m_caption = value;
                // The toolbar button and the dialog button do not get this text; only the two menu
                // items do.
                if (MainControl != null) { MainControl.Text = m_caption; }
                if (ContextMenu != null) { ContextMenu.Text = m_caption; }
            }
        }

        public bool Prawo { get { return this.CzyMaPrawoDostepu(); } }

        public string Name
        {
            get { return this.m_nazwa; }
        }

        public string Hint
        {
            set
            {
                this.m_Hint = value;
                if (Button != null) { Button.ToolTipText = this.m_Hint; }
            }
        }

        /// <summary>
        /// Cecha, która mówi czy za leznie od stanu jest możliwe by wykonać akcję
        /// </summary>
        public bool Enabled
        {
            // Rights are checked again on every read, so the result follows the current user even
            // when the stored flag was set earlier.
            get { return this.m_Enabled & this.CzyMaPrawoDostepu(); }
            set
            {
                this.m_Enabled = value;

                // Enabling can be refused: without the right the stored flag is forced to false,
                // and every attached control is switched off with it.
                if (value)
                {
                    if (!this.CzyMaPrawoDostepu())
                    {
                        this.m_Enabled = false;
                    }
                }

                if (MainControl != null)
                { 
                    MainControl.Enabled = this.m_Enabled;
                }

                if(ContextMenu != null)
                { 
                    ContextMenu.Enabled = this.m_Enabled; 
                }

                if (Button != null)
                { 
                    Button.Enabled = this.m_Enabled;
                }

                if (okButton != null)
                {
                    okButton.Enabled = this.m_Enabled;
                }

            }

        }


        /// <summary>
        /// Stan kontrolowany blokowaniem przycisku, wykorzystywany do akcji parametryzowanej
        /// </summary>
        public bool Checked
        {
            get { return this.m_Checked; }
            set
            {
                this.m_Checked = value;
                if (MainControl != null) { MainControl.Checked = this.m_Checked;  }
                if (ContextMenu != null) { ContextMenu.Checked = this.m_Checked; }
                // The dialog button has no checked state, so it is left out.
                if (Button != null) { Button.Checked = this.m_Checked; }
            }
        }

        /// <summary>
        /// Cecha, która mówi czy widoczny, czy nie
        /// </summary>
        public bool Visible
        {
            get { return this.m_Visible; }
            set
            {
                this.m_Visible = value;
                if (MainControl != null) { MainControl.Visible = m_Visible; }
                if (ContextMenu != null) { ContextMenu.Visible = m_Visible; }
                if (Button != null) { Button.Visible = m_Visible; }
                if (okButton != null) { okButton.Visible = m_Visible; }
            }
        }
        
       private bool CzyMaPrawoDostepu()
        {
                bool prawo = false;

                // An empty code needs no right and is always allowed; the administrator code is
                // checked like any other code.
                if (this.m_kodAkcji == string.Empty)
                {
                    prawo = true;
                }
                else
                {
                    // User.CurrentUser must be set by this point, otherwise this line fails.
                    prawo = User.CurrentUser.SprawdzDostep(this.m_kodAkcji);
                }

                return prawo;
            }

        /// <summary>
        /// Also turns an empty code into the administrator code, as the first constructor does.
        /// Control states are not refreshed; setting Enabled again applies the new code.
        /// </summary>
        public void UstawKod(string kod)
        {
            this.m_kodAkcji = kod;
            if (kod == string.Empty)
            {
                this.m_kodAkcji = "PANEL-ADMINISTRATORA"; //stanowcze minimum
            }

        }

        /// <summary>
        /// Checks a code without any controls, for example SprawdzPrawo("X") returns whether the
        /// current user may use "X". An empty code returns true.
        /// </summary>
        public static bool SprawdzPrawo(string kod)
        {
            MenuAction a = new MenuAction(kod);

            return a.Enabled;
        }

        /// <summary>
        /// Gives a newly attached context menu item the current text, visibility and stored enabled
        /// flag. Passing null only detaches the old item and does not reset it.
        /// </summary>
        public void ChangeContextMenuItem(ToolStripMenuItem item)
        {
            ContextMenu = item;
            if (ContextMenu != null) { ContextMenu.Text = m_caption; }
            if (ContextMenu != null) { ContextMenu.Visible = m_Visible; }
            if (ContextMenu != null) { ContextMenu.Enabled = m_Enabled; } 

        }

        #endregion
    }
}
