/*
 * A save-file dialog that lists the subfolders and files of one directory at a time and turns the
 * chosen name into a full path in FileName. DisplayFiles clears the view and hands the directory
 * to bwFileList. bwFileList_DoWork builds the list items and the two icon lists off the UI thread,
 * storing them in shared fields. bwFileList_RunWorkerCompleted then either restarts for a
 * directory requested meanwhile or moves those fields into lvFiles. Non-administrators given a
 * RootDirectory are kept to that folder when browsing and when naming the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using SelroTro.Ogolne;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Security.Permissions;
using SelroTro.UslugiZewnetrzne;
using System.Security.Principal;
using System.Runtime.Remoting;


namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// A Save File Dialog 
    /// </summary>
    public partial class TerminalSaveFileDialog : Form
    {
        /// <summary>
        /// Index into filterValuePair that Filter selects after rebuilding. It must be set before
        /// Filter to affect it.
        /// </summary>
        int filterIndex = 0;
        /// <summary>
        /// Written by bwFileList_DoWork on the worker thread and read by
        /// bwFileList_RunWorkerCompleted on the UI thread; each run replaces all three lists rather
        /// than reusing them.
        /// </summary>
        List<ListViewItem> lvi;
        ImageList smallIconList;
        ImageList largeIconList;
        protected DirectoryInfo selectedDirectory;
        List<string> disks;
        /// <summary>
        /// Filter entries keyed 0, 1, 2… in the order they appear in the filter string. Each entry
        /// pairs a description with a pattern.
        /// </summary>
        SortedDictionary<int, KeyValuePair<string, string>> filterValuePair = null;
        /// <summary>
        /// Extension, with any leading '*' removed, that bwFileList_DoWork compares file extensions
        /// against.
        /// </summary>
        string fileExtension;
        string fileDirFilter;
        string fileName = string.Empty;
        protected string rootDirectory = string.Empty;
        string initialDirectory;
        /// <summary>
        /// Directory requested while a listing was still running. Only the latest request is kept,
        /// and bwFileList_RunWorkerCompleted starts it.
        /// </summary>
        DirectoryInfo pendingDirectory;
        protected CLKomunikaty teksty;
        /// <summary>
        /// Column positions follow the order of the Columns.AddRange call in InitializeComponent.
        /// </summary>
        private const int PLIK_KOLUMNA_NAZWA = 0;
        private const int PLIK_KOLUMNA_ROZMIAR = 1;
        private const int PLIK_KOLUMNA_MODYF_DATA = 2;
        /// <summary>
        /// Shell SHGetFileInfo flags: request an icon handle, small or large.
        /// </summary>
        private const uint SHGFI_ICON = 0x100;
        private const uint SHGFI_LARGEICON = 0x0;
        private const uint SHGFI_SMALLICON = 0x1;

        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        /// <summary>
        /// Creates an instance of SaveFileDialog class
        /// </summary>
        public TerminalSaveFileDialog()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it fills btnViewType's drop-down, which must
            // already exist.
            InitializeMyComponent();
            teksty = new CLKomunikaty();
            InicjalizacjaKomunikatow();
            // Display and value members are set before Filter assigns DataSource, so SelectedValue
            // in the Filter setter resolves through them.
            cmbFileType.DisplayMember = MessageCatalog.mx(-967922645);
            cmbFileType.ValueMember = MessageCatalog.mx(-967922671);
            // Installs a default filter, so filterValuePair is never null before FilterIndex or
            // Load runs.
            Filter = String.Format(MessageCatalog.mx(-967922683), teksty.ZwrocTekst(1474));
        }

        /// <summary>
        /// This property is Filter of the SaveFileDialog
        /// </summary>
        public string Filter
        {
            set
            {
                fileDirFilter = value;
                // Parts alternate description and pattern. For example, "Text|*.txt|All|*.*" gives
                // {0: (Text, *.txt), 1: (All, *.*)}. An odd number of parts leaves the dictionary
                // empty and the combo box unchanged.
                string[] data = fileDirFilter.Split('|');
                filterValuePair = new SortedDictionary<int, KeyValuePair<string, string>>();
                //Addding filter key value pair
                if (data.Length % 2 == 0)
                {
                    for (int i = 0; i < data.Length; i += 2)
                    {
                        filterValuePair.Add(filterValuePair.Count, new KeyValuePair<string, string>(data[i], data[i + 1]));
                    }
                    cmbFileType.DataSource = filterValuePair.Values.ToList();
                    cmbFileType.SelectedItem = filterValuePair[filterIndex];
                    // For example, a selected value "*.txt" becomes ".txt".
                    fileExtension = cmbFileType.SelectedValue.ToString().TrimStart('*');
                }
            }
        }

        /// <summary>
        /// Index of filter in dialog box.
        /// Index starts at 0
        /// </summary>
        public int FilterIndex
        {
            set
            {
                filterIndex = value;
                // Setting SelectedItem raises SelectedIndexChanged, whose handler refreshes
                // fileExtension.
                cmbFileType.SelectedItem = filterValuePair[filterIndex];
            }
        }

        /// <summary>
        /// Full path of the file to save.
        /// </summary>
        public string FileName
        {
            get
            {
                return fileName;
            }
            set
            {
                fileName = value;
                // The combo box shows only the bare name. For example, "C:\out\report.txt" shows
                // "report", while fileName keeps the full path.
                cmbFileName.Text =
                    Path.GetFileNameWithoutExtension(FileName);
            }
        }

        /// <summary>
        /// Root directory for Dialog.
        /// Non-administrators cannot browse above this directory.
        /// </summary>
        public string RootDirectory
        {
            set
            {
                rootDirectory = value;
            }
        }

        /// <summary>
        /// Directory that the Dialog must open
        /// </summary>
        public string InitialDirectory
        {
            get
            {
                return initialDirectory;
            }
            set
            {
                initialDirectory = value;
            }
        }

        
        private void SaveFileDialogForm_Load(object sender, EventArgs e)
        {
            cmbFileName.DisplayMember = MessageCatalog.mx(-967922575);
            // The session's client name is only passed as a format argument into each entry's
            // caption.
            string rootDir = getTerminalClientName();
            Dictionary<DirectoryInfo, string> driveList = new Dictionary<DirectoryInfo, string>();
            // Administrators, or anyone when no root is set, see every existing path built from
            // the catalogue prefix and the letters A to Z.
            if ((User.CurrentUser.Admin) || string.IsNullOrEmpty(rootDirectory))
            {
                for (char i = 'A'; i <= 'Z'; ++i)
                {
                    DirectoryInfo dr = new DirectoryInfo(MessageCatalog.mx(-967961339) + i);
                    if (dr.Exists)
                    {
                        driveList.Add(dr, string.Format(teksty.ZwrocTekst(1477), dr.Name, rootDir));
                    }
                }
            }
            else
            {
                // Otherwise only the root is offered and the selector is locked. If the root does
                // not exist, driveList stays empty.
                DirectoryInfo dr = new DirectoryInfo(rootDirectory);
                if (dr.Exists)
                {
                    driveList.Add(dr, string.Format(teksty.ZwrocTekst(1477), dr.Name, rootDir));
                    cmbCurrentDirectory.Enabled = false;
                }
            }
            cmbCurrentDirectory.DataSource = new BindingSource(driveList, null);
            cmbCurrentDirectory.ValueMember = MessageCatalog.mx(-967922645);
            cmbCurrentDirectory.DisplayMember = MessageCatalog.mx(-967922671);
            if (string.IsNullOrEmpty(InitialDirectory))
            {
                // With no InitialDirectory, the first listed entry becomes the starting folder.
                selectedDirectory = driveList.Keys.FirstOrDefault<DirectoryInfo>();
            }
            else
            {
                selectedDirectory = new DirectoryInfo(InitialDirectory);
            }
            DisplayFiles(selectedDirectory);
            // The control is looked up by its Name "btnSave".
            this.ActiveControl = this.Controls["btnSave"];
            // Set after the first listing starts. Any later DisplayFiles call comes from a UI
            // event after Load returns, so CancelAsync only runs once cancellation is enabled.
            bwFileList.WorkerSupportsCancellation = true;
        }

        private void InicjalizacjaKomunikatow()
        {
            // Replaces the designer's fixed captions with catalogue texts. This requires teksty to
            // be created first.
            this.Text = teksty.ZwrocTekst(1465);

            btnSave.Text = teksty.ZwrocTekst(23);
            btnClose.Text = teksty.ZwrocTekst(24);
            lblCurrentDirectory.Text = teksty.ZwrocTekst(1466) + MessageCatalog.mx(-967922584);
            lblFileName.Text = teksty.ZwrocTekst(1467) + MessageCatalog.mx(-967922584);
            lblFileType.Text = teksty.ZwrocTekst(1468) + MessageCatalog.mx(-967922584);
            rbLargeIcons.Text = teksty.ZwrocTekst(1469);
            rbTiles.Text = teksty.ZwrocTekst(1470);
            rbSmallIcons.Text = teksty.ZwrocTekst(1471);
            rbList.Text = teksty.ZwrocTekst(1472);
            rbDetails.Text = teksty.ZwrocTekst(1473);
            btnUp.Text = teksty.ZwrocTekst(1478); 
            btnViewType.Text = teksty.ZwrocTekst(1480);
            btnAdd.Text = teksty.ZwrocTekst(1479);
            lvFiles.Columns[PLIK_KOLUMNA_NAZWA].Text = teksty.ZwrocTekst(8);
            lvFiles.Columns[PLIK_KOLUMNA_ROZMIAR].Text = teksty.ZwrocTekst(1475);
            lvFiles.Columns[PLIK_KOLUMNA_MODYF_DATA].Text = teksty.ZwrocTekst(1476);
        }

        /// <summary>
        /// Displays Files in Directory
        /// </summary>
        /// <param name="directory"></param>
        protected void DisplayFiles(DirectoryInfo directory)
        {
            // The view is emptied and the loader shown immediately, before the new listing exists.
            ustawLoader();
            if (lvFiles.LargeImageList!=null)
                lvFiles.LargeImageList.Images.Clear();
            if (lvFiles.SmallImageList!=null)
                lvFiles.SmallImageList.Images.Clear();
            lvFiles.Items.Clear();
            loader.Visible = true;
            // A BackgroundWorker cannot run twice at once. The request is parked and the running
            // job is asked to stop, and the completion handler then starts the parked directory.
            if (bwFileList.IsBusy)
            {
                pendingDirectory = directory;
                bwFileList.CancelAsync();
                return;
            }
            bwFileList.RunWorkerAsync(directory);
        }

        private void bwFileList_DoWork(object sender, DoWorkEventArgs e)
        {
            // Fresh lists are built for this run so the UI thread never sees partly filled ones.
            // RunWorkerCompleted attaches them.
            lvi = new List<ListViewItem>();
            smallIconList = new ImageList();
            largeIconList = new ImageList();
            SHFILEINFO shinfo = new SHFILEINFO();
            SHFILEINFO shinfoLarge = new SHFILEINFO();
            largeIconList.ImageSize = new Size(32, 32);

            // The directory being listed becomes the current one here, so a later Save uses the
            // folder whose contents were loaded.
            selectedDirectory = ((DirectoryInfo)e.Argument);
            FileInfo[] files = selectedDirectory.GetFiles();
            DirectoryInfo[] directories = selectedDirectory.GetDirectories();
            List<FileSystemInfo> fsi = new List<FileSystemInfo>();

            // Folders are added before files, so they appear first in the list.
            fsi.AddRange(directories);
            fsi.AddRange(files);
            foreach (FileSystemInfo file in fsi)
            {
                String fileExt = file.Extension;
                // Hidden and system entries are never listed.
                if (((file.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden)
                    && (((file.Attributes & FileAttributes.System) != FileAttributes.System)))
                {
                    ListViewItem lv = new ListViewItem();
                    lv.Tag = file;
                    lv.Text = file.Name;

                    try
                    {
                        // An empty size cell is added first, so the date lands in the third column
                        // and the size can then be written into the second.
                        lv.SubItems.Add(string.Empty);
                        lv.SubItems.Add(MessageCatalog.mx(-967921713)).Text = file.LastWriteTime.ToString();
                        NumberFormatInfo k = new NumberFormatInfo();
                        k.NumberGroupSeparator = MessageCatalog.mx(-967934301);
                        // The cast fails for directories, so the catch skips the size and the
                        // extension filter. Folders always appear, with an empty size cell.
                        long length = ((FileInfo)file).Length;
                        // Size is bytes integer-divided by 1000. For example, 2,500,000 bytes
                        // shows as 2500, and files under 1000 bytes show 0.
                        lv.SubItems[PLIK_KOLUMNA_ROZMIAR].Text = string.Format(k, MessageCatalog.mx(-967921868), length / 1000);
                        // Files whose extension differs from fileExtension are skipped, unless
                        // fileExtension equals the catalogue value tested here. The comparison is
                        // case-sensitive, so ".TXT" does not match ".txt".
                        if ((fileExtension != MessageCatalog.mx(-967921881)) && (fileExt !=fileExtension)) continue;
                    }
                    catch
                    {
                    }

                    //read the file icon
                    IntPtr retVal = NativeMethods.SHGetFileInfo(file.FullName, 0, ref shinfo, (uint)Marshal.SizeOf(shinfo),
                        SHGFI_ICON | SHGFI_SMALLICON);

                    // Small and large icons for the same path are fetched separately into their
                    // own SHFILEINFO structures.
                    IntPtr retValLarge = NativeMethods.SHGetFileInfo(file.FullName, 0, ref shinfoLarge, (uint)Marshal.SizeOf(shinfoLarge),
                        SHGFI_ICON | SHGFI_LARGEICON);

                    //set images on file
                    Icon smallIcon = Icon.FromHandle(shinfo.hIcon);
                    Icon largeIcon = Icon.FromHandle(shinfoLarge.hIcon);

                    // The index is taken before adding. Both image lists grow by one per item, so
                    // the same index is valid for either list.
                    lv.ImageIndex = largeIconList.Images.Count;
                    smallIconList.Images.Add(smallIcon);
                    largeIconList.Images.Add(largeIcon);
                    // The shell icon handles are released once the icons are in the image lists.
                    DestroyIcon(shinfo.hIcon);
                    DestroyIcon(shinfoLarge.hIcon);
                    lvi.Add(lv);
                    // Cancellation is checked only after every 50th listed item. A folder with
                    // fewer than 50 visible entries is always listed to the end.
                    if (lvi.Count % 50 == 0)
                        if (bwFileList.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }
                }
            }
        }

        private void ustawLoader()
        {
            // Centres the loader over lvFiles. With the designer sizes (list at 12,66, 533×247;
            // loader 35×35), it lands at (12+266−17, 66+123−17) = (261, 172).
            loader.Location = new Point(lvFiles.Location.X + lvFiles.Width / 2 - loader.Width / 2,
                lvFiles.Location.Y + lvFiles.Height / 2 - loader.Height / 2);
        }

        private void cmbCurrentDirectory_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Picking a drive or root jumps straight to it, whatever folder was open.
            selectedDirectory = (DirectoryInfo)cmbCurrentDirectory.SelectedValue;
            DisplayFiles(selectedDirectory);
        }

        private void cmbFileType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Reloads the same folder so the worker applies the extension that the
            // SelectedIndexChanged handler stored.
            DisplayFiles(selectedDirectory);
        }

        private void rbViewType_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            // Only the button becoming checked acts; the CheckedChanged raised by unchecking is
            // ignored.
            if (rb.Checked)
            {
                switch (rb.Name)
                {
                    // rbLargeIcons carries the Name "btnLargeIcons", so its case matches that
                    // name.
                    case "btnLargeIcons":
                        lvFiles.View = View.LargeIcon;
                        break;
                    case "rbTiles":
                        lvFiles.View = View.Tile;
                        break;
                    case "rbSmallIcons":
                        lvFiles.View = View.SmallIcon;
                        break;
                    case "rbList":
                        lvFiles.View = View.List;
                        break;
                    case "rbDetails":
                        lvFiles.View = View.Details;
                        break;
                    default:
                        break;
                }
            }
        }

        #region "Helpers"

        private static string getTerminalClientName()
        {
            IntPtr mydoc = IntPtr.Zero;
            uint bytesReturned;
            string retVal = string.Empty;
            try
            {
                // Queries the current session on the current server (null server handle, session
                // −1) for its client name, then reads the result as an ANSI string.
                NativeMethods.WTSQuerySessionInformation(IntPtr.Zero, -1, ShellFolderId.WTSClientName, out mydoc, out bytesReturned);
                retVal = Marshal.PtrToStringAnsi(mydoc);
            }
            finally
            {
                mydoc = IntPtr.Zero;
            }
            return retVal;
        }

        protected virtual void bwFileList_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A directory requested during the run is started instead of publishing this run's
            // results. It is cleared first so the restart is not treated as pending again, and the
            // loader stays visible.
            if (pendingDirectory != null)
            {
                DirectoryInfo next = pendingDirectory;
                pendingDirectory = null;
                DisplayFiles(next);
                return;
            }
            loader.Visible = false;
            // Items are added before the image lists are attached; their ImageIndex values refer
            // to positions in those lists.
            foreach (ListViewItem lv in lvi)
                lvFiles.Items.Add(lv);
            lvFiles.SmallImageList = smallIconList;
            lvFiles.LargeImageList = largeIconList;
        }

        #endregion
        
      
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Moves up one level. Non-administrators stop at the directory chosen in
            // cmbCurrentDirectory; for example, at that root itself nothing happens.
            if (selectedDirectory .Parent != null)
            {
                //chyba ze administrator, wtedy to MOC
                if (User.CurrentUser.Admin || selectedDirectory.FullName != ((DirectoryInfo)cmbCurrentDirectory.SelectedValue).FullName)
                {
                    DisplayFiles(selectedDirectory.Parent);
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// With a folder selected, Save opens it instead of saving. Otherwise an empty name does
        /// nothing.
        /// </summary>
        protected virtual void btnSave_Click(object sender, EventArgs e)
        {
            //Clicked on Folder
            if ((lvFiles.SelectedItems.Count > 0)
                && (lvFiles.SelectedItems[0] != null)
                && ((((FileSystemInfo)lvFiles.SelectedItems[0].Tag).Attributes & FileAttributes.Directory) == FileAttributes.Directory)
                )
            {
                DisplayFiles((DirectoryInfo)lvFiles.SelectedItems[0].Tag);
                return;
            }

            if (cmbFileName.Text.Trim() != string.Empty)
            {
                //Below code is added to remove extension if
                //we select a different filetype and type the filename with the prvious extension
                string ext = cmbFileType.SelectedValue.ToString().Replace(MessageCatalog.mx(-967922470), string.Empty);
                // Strips the current type's extension if the user typed it. Replace removes every
                // occurrence, so with ".txt", "a.txt.b.txt" becomes "a.b".
                if (cmbFileName.Text.EndsWith(ext))
                {
                    cmbFileName.Text = cmbFileName.Text.Replace(ext, string.Empty);
                }
                string name = cmbFileName.Text;
                // Under a root restriction, non-administrators cannot give a rooted path or "..".
                // For example, "..\x.txt" is cut to "x.txt".
                if (!User.CurrentUser.Admin && !string.IsNullOrEmpty(rootDirectory) && (Path.IsPathRooted(name) || name.Contains("..")))
                    name = Path.GetFileName(name);
                FileName = selectedDirectory.FullName + MessageCatalog.mx(-967961169) + name;
                // The extension is appended unless the selected value equals the catalogue value
                // tested here.
                if (cmbFileType.SelectedValue.ToString() != MessageCatalog.mx(-967922494))
                {
                    FileName += ext;
                }
                if (System.IO.File.Exists(FileName))//File exists.Prompt overwrite
                {
                    // Answering No keeps the dialog open, but FileName already holds the new path.
                    DialogResult result = MessageBox.Show(string.Format(teksty.ZwrocTekst(1485), FileName),
                        teksty.ZwrocTekst(1465), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (result == DialogResult.No)
                    {
                        return;
                    }
                }
                // Setting DialogResult before Close is what tells the caller the save was
                // accepted; btnClose leaves it as Cancel.
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        protected virtual void lvFiles_DoubleClick(object sender, EventArgs e)
        {
            //Clicked on Folder
            if (lvFiles.SelectedItems.Count == 1)
            {
                var item = lvFiles.SelectedItems[0];
                if((((FileSystemInfo)item.Tag).Attributes & FileAttributes.Directory) == FileAttributes.Directory)
                {
                    DisplayFiles((DirectoryInfo)item.Tag);
                    // The caption is reset because the folder's item is about to be cleared from
                    // the view.
                    btnSave.Text = teksty.ZwrocTekst(23);
                }
            }
        }

        private void lvFiles_Click(object sender, EventArgs e)
        {
            try
            {
                // The cast fails for folders and for an empty selection, and the catch then leaves
                // the typed name unchanged.
                cmbFileName.Text = ((FileInfo)lvFiles.SelectedItems[0].Tag).Name;
            }
            catch
            { }
        }

        protected virtual void lvFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListView lv = (ListView)sender;
            // The caption defaults to text 23 and switches to text 1482 only while a folder is
            // selected.
            btnSave.Text = teksty.ZwrocTekst(23);
            if (lv.SelectedItems.Count > 0)
            {
                var item = lv.SelectedItems[0];
                if ((item != null)
                    && ((((FileSystemInfo)item.Tag).Attributes & FileAttributes.Directory) == FileAttributes.Directory)
                    )
                {
                    btnSave.Text = teksty.ZwrocTekst(1482);
                }
            }
        }

        private void SaveFileDialogForm_SizeChanged(object sender, EventArgs e)
        {
            // Wired to lvFiles.SizeChanged, so the loader stays centred as the form is resized.
            ustawLoader();
        }

        private void cmbFileType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps fileExtension in step with the chosen filter. The next listing, and Save, read
            // it.
            fileExtension = cmbFileType.SelectedValue.ToString().TrimStart('*');
        }
    }
}
