/*
 * Turns the inherited save-file dialog into an open-file dialog. The accept button enters a
 * selected folder; otherwise it builds FileName from the current folder, the typed name and the
 * file-type filter, then closes with OK. Double-clicking a folder also enters it, selection
 * changes trigger nothing, and each finished background file listing clears the name box.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace SelroTro.ObiektyDanych
{
    public partial class TerminalOpenFileDialog : TerminalSaveFileDialog
    {
        public TerminalOpenFileDialog()
            : base()
        {
            InitializeComponent();

            this.Text = teksty.ZwrocTekst(1690); ;
            btnSave.Text = teksty.ZwrocTekst(1482);
        }

        #region Events

        protected override void lvFiles_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }

        protected override void btnSave_Click(object sender, System.EventArgs e)
        {
            // navigate into a folder
            if (lvFiles.SelectedItems.Count > 0)
            {
                ListViewItem item = lvFiles.SelectedItems[0];
                // Assumes every list item's Tag holds a FileSystemInfo; a selected folder takes
                // priority over any typed name.
                if ((item != null) && (((System.IO.FileSystemInfo)item.Tag).Attributes & System.IO.FileAttributes.Directory) == System.IO.FileAttributes.Directory)
                {
                    DisplayFiles((System.IO.DirectoryInfo)item.Tag);
                    return;
                }
            }

            if (cmbFileName.Text.Trim() != string.Empty)
            {
                // The filter without asterisks, e.g. "*.csv" → ".csv". A typed "dane.csv" is
                // stripped to "dane" and the extension is added again below, so it is not doubled.
                // Replace drops every occurrence, so "a.csv.csv" also becomes "a".
                string s = cmbFileType.SelectedValue.ToString().Replace("*", string.Empty);
                if (cmbFileName.Text.EndsWith(s))
                    cmbFileName.Text = cmbFileName.Text.Replace(s, string.Empty);

                // A non-administrator's typed path may not leave the root directory.
                string name = cmbFileName.Text;
                if (!User.CurrentUser.Admin && !string.IsNullOrEmpty(rootDirectory) && (System.IO.Path.IsPathRooted(name) || name.Contains("..")))
                    name = System.IO.Path.GetFileName(name);
                FileName = selectedDirectory.FullName + "\\" + name;

                // For "*.*" the stripped filter would be ".", so no extension is added and the
                // name stays as typed.
                if (cmbFileType.SelectedValue.ToString() != "*.*")
                    FileName += s;

                DialogResult = DialogResult.OK;
                Close();
            }
        }

        protected override void lvFiles_DoubleClick(object sender, System.EventArgs e)
        {
            // Requires exactly one selected item; double-clicking a file does nothing here.
            if (lvFiles.SelectedItems.Count == 1)
            {
                ListViewItem item = lvFiles.SelectedItems[0];
                if ((item != null) && (((System.IO.FileSystemInfo)item.Tag).Attributes & System.IO.FileAttributes.Directory) == System.IO.FileAttributes.Directory)
                {
                    DisplayFiles((System.IO.DirectoryInfo)item.Tag);
                }
            }
        }

        #endregion

        #region BackgroundWorker methods

        protected override void bwFileList_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            base.bwFileList_RunWorkerCompleted(sender, e);
            cmbFileName.Text = string.Empty;
        }
        #endregion
    }
}
