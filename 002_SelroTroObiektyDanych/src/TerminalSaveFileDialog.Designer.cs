using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelroTro.ObiektyDanych
{
    partial class TerminalSaveFileDialog
    {
        protected global::System.Windows.Forms.ListView lvFiles;
        private global::System.Windows.Forms.Label lblCurrentDirectory;
        private global::System.Windows.Forms.ComboBox cmbCurrentDirectory;
        protected global::System.Windows.Forms.ComboBox cmbFileName;
        protected global::System.Windows.Forms.ComboBox cmbFileType;
        protected global::System.Windows.Forms.Button btnSave;
        private global::System.Windows.Forms.Button btnClose;
        private global::System.Windows.Forms.Label lblFileName;
        private global::System.Windows.Forms.Label lblFileType;
        private global::System.Windows.Forms.ColumnHeader nazwa;
        private global::System.Windows.Forms.ColumnHeader rozm;
        private global::System.Windows.Forms.ColumnHeader dataOstMod;
        private global::System.Windows.Forms.ToolStrip tstrFiles;
        private global::System.Windows.Forms.ToolStripButton btnUp;
        private global::System.Windows.Forms.ToolStripButton btnAdd;
        private global::System.Windows.Forms.ToolStripDropDownButton btnViewType;
        private global::System.Windows.Forms.PictureBox loader;
        private global::System.ComponentModel.BackgroundWorker bwFileList;

        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private global::System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta formularzy systemu Windows

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(TerminalSaveFileDialog));
            this.lvFiles = new global::System.Windows.Forms.ListView();
            this.nazwa = new global::System.Windows.Forms.ColumnHeader();
            this.rozm = new global::System.Windows.Forms.ColumnHeader();
            this.dataOstMod = new global::System.Windows.Forms.ColumnHeader();
            this.lblCurrentDirectory = new global::System.Windows.Forms.Label();
            this.cmbCurrentDirectory = new global::System.Windows.Forms.ComboBox();
            this.cmbFileName = new global::System.Windows.Forms.ComboBox();
            this.cmbFileType = new global::System.Windows.Forms.ComboBox();
            this.btnSave = new global::System.Windows.Forms.Button();
            this.btnClose = new global::System.Windows.Forms.Button();
            this.lblFileName = new global::System.Windows.Forms.Label();
            this.lblFileType = new global::System.Windows.Forms.Label();
            this.tstrFiles = new global::System.Windows.Forms.ToolStrip();
            this.btnUp = new global::System.Windows.Forms.ToolStripButton();
            this.btnAdd = new global::System.Windows.Forms.ToolStripButton();
            this.btnViewType = new global::System.Windows.Forms.ToolStripDropDownButton();
            this.loader = new global::System.Windows.Forms.PictureBox();
            this.bwFileList = new global::System.ComponentModel.BackgroundWorker();
            
            this.tstrFiles.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.loader)).BeginInit();
            this.SuspendLayout();
            // 
            // lvFiles
            // 
            this.lvFiles.Anchor = ((global::System.Windows.Forms.AnchorStyles)((((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) 
            | global::System.Windows.Forms.AnchorStyles.Left) 
            | global::System.Windows.Forms.AnchorStyles.Right)));
            this.lvFiles.Columns.AddRange(new global::System.Windows.Forms.ColumnHeader[] {
            this.nazwa,
            this.rozm,
            this.dataOstMod});
            this.lvFiles.FullRowSelect = true;
            this.lvFiles.Location = new global::System.Drawing.Point(12, 66);
            this.lvFiles.Margin = new global::System.Windows.Forms.Padding(3, 0, 3, 3);
            this.lvFiles.MultiSelect = false;
            this.lvFiles.Name = "lvFiles";
            this.lvFiles.Size = new global::System.Drawing.Size(533, 247);
            this.lvFiles.TabIndex = 6;
            this.lvFiles.UseCompatibleStateImageBehavior = false;
            this.lvFiles.View = global::System.Windows.Forms.View.List;
            lvFiles.SelectedIndexChanged += new EventHandler(lvFiles_SelectedIndexChanged);
            this.lvFiles.SizeChanged += new System.EventHandler(this.SaveFileDialogForm_SizeChanged);
            this.lvFiles.Click += new System.EventHandler(this.lvFiles_Click);
            this.lvFiles.DoubleClick += new System.EventHandler(this.lvFiles_DoubleClick);
            // 
            // nazwa
            // 
            this.nazwa.Text = "Nazwa";
            this.nazwa.Width = 250;
            // 
            // rozm
            // 
            this.rozm.Text = "Rozmiar (kB)";
            this.rozm.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // dataOstMod
            // 
            this.dataOstMod.Text = "Data modyfikacji";
            this.dataOstMod.Width = 150;
            // 
            // lblCurrentDirectory
            // 
            this.lblCurrentDirectory.AutoSize = true;
            this.lblCurrentDirectory.Location = new global::System.Drawing.Point(26, 15);
            this.lblCurrentDirectory.Name = "lblCurrentDirectory";
            this.lblCurrentDirectory.Size = new global::System.Drawing.Size(59, 13);
            this.lblCurrentDirectory.TabIndex = 0;
            this.lblCurrentDirectory.Text = "Folder";
            // 
            // cmbCurrentDirectory
            // 
            this.cmbCurrentDirectory.FormattingEnabled = true;
            this.cmbCurrentDirectory.Location = new global::System.Drawing.Point(91, 12);
            this.cmbCurrentDirectory.Name = "cmbCurrentDirectory";
            this.cmbCurrentDirectory.Size = new global::System.Drawing.Size(260, 21);
            this.cmbCurrentDirectory.TabIndex = 4;
            cmbCurrentDirectory.SelectionChangeCommitted += new EventHandler(cmbCurrentDirectory_SelectionChangeCommitted);
            // 
            // cmbFileName
            // 
            this.cmbFileName.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left) 
            | global::System.Windows.Forms.AnchorStyles.Right)));
            this.cmbFileName.FormattingEnabled = true;
            this.cmbFileName.Location = new global::System.Drawing.Point(131, 326);
            this.cmbFileName.Name = "cmbFileName";
            this.cmbFileName.Size = new global::System.Drawing.Size(295, 21);
            this.cmbFileName.TabIndex = 0;
            // 
            // cmbFileType
            // 
            this.cmbFileType.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left) 
            | global::System.Windows.Forms.AnchorStyles.Right)));
            this.cmbFileType.FormattingEnabled = true;
            this.cmbFileType.Location = new global::System.Drawing.Point(131, 353);
            this.cmbFileType.Name = "cmbFileType";
            this.cmbFileType.Size = new global::System.Drawing.Size(295, 21);
            this.cmbFileType.TabIndex = 1;
            this.cmbFileType.SelectedIndexChanged += new System.EventHandler(this.cmbFileType_SelectedIndexChanged);
            this.cmbFileType.SelectionChangeCommitted += new System.EventHandler(this.cmbFileType_SelectionChangeCommitted);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new global::System.Drawing.Point(470, 324);
            this.btnSave.Name = "btnSave";
           
            this.btnSave.Size = new global::System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Zapisz";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new global::System.Drawing.Point(470, 351);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new global::System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Zamknij";
            this.btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += new System.EventHandler(btnClose_Click);
            // 
            // lblFileName
            // 
            this.lblFileName.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left)));
            this.lblFileName.AutoSize = true;
            this.lblFileName.Location = new global::System.Drawing.Point(12, 329);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new global::System.Drawing.Size(75, 13);
            this.lblFileName.TabIndex = 7;
            this.lblFileName.Text = "Nazwa pliku:";
            // 
            // lblFileType
            // 
            this.lblFileType.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left)));
            this.lblFileType.AutoSize = true;
            this.lblFileType.Location = new global::System.Drawing.Point(12, 356);
            this.lblFileType.Name = "lblFileType";
            this.lblFileType.Size = new global::System.Drawing.Size(91, 13);
            this.lblFileType.TabIndex = 8;
            this.lblFileType.Text = "Zapisz jako typ:";
            // 
            // tstrFiles
            // 
            this.tstrFiles.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left) 
            | global::System.Windows.Forms.AnchorStyles.Right)));
            this.tstrFiles.AutoSize = false;
            this.tstrFiles.Dock = global::System.Windows.Forms.DockStyle.None;
            this.tstrFiles.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.btnUp,
            this.btnAdd,
            this.btnViewType});
            this.tstrFiles.Location = new global::System.Drawing.Point(12, 41);
            this.tstrFiles.Name = "tstrFiles";

            this.tstrFiles.RenderMode = global::System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tstrFiles.Size = new global::System.Drawing.Size(533, 25);
            this.tstrFiles.Stretch = true;
            this.tstrFiles.TabIndex = 5;
            this.tstrFiles.Text = "tstrFiles";
            // 
            // btnUp
            // 
            this.btnUp.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnUp.Enabled = false;
            this.btnUp.Image = ((global::System.Drawing.Image)(resources.GetObject("btnUp.Image")));
            this.btnUp.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new global::System.Drawing.Size(74, 22);
            this.btnUp.Text = "UP";
            this.btnUp.Visible = false;
            // 
            // btnAdd
            // 
            this.btnAdd.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnAdd.Image = ((global::System.Drawing.Image)(resources.GetObject("btnAdd.Image")));
            this.btnAdd.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new global::System.Drawing.Size(54, 22);
            this.btnAdd.Text = "KUP";
            btnAdd.Click += new EventHandler(btnAdd_Click);
            // 
            // btnViewType
            // 
            this.btnViewType.AutoToolTip = false;
            this.btnViewType.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnViewType.Image = ((global::System.Drawing.Image)(resources.GetObject("btnViewType.Image")));
            this.btnViewType.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.btnViewType.Name = "btnViewType";
            this.btnViewType.Size = new global::System.Drawing.Size(60, 22);
            this.btnViewType.Text = "Widok";
            
            // 
            // loader
            // 
            this.loader.BackColor = global::System.Drawing.SystemColors.Window;
            this.loader.Image = ((global::System.Drawing.Image)(resources.GetObject("loader.Image")));
            this.loader.Location = new global::System.Drawing.Point(15, 69);
            this.loader.Name = "loader";
            this.loader.Size = new global::System.Drawing.Size(35, 35);
            this.loader.TabIndex = 13;
            this.loader.TabStop = false;
            this.loader.Visible = false;
            // 
            // bwFileList
            // 
            this.bwFileList.DoWork += new global::System.ComponentModel.DoWorkEventHandler(this.bwFileList_DoWork);
            this.bwFileList.RunWorkerCompleted += new global::System.ComponentModel.RunWorkerCompletedEventHandler(this.bwFileList_RunWorkerCompleted);
            // 
            // TerminalSaveFileDialog
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new global::System.Drawing.Size(557, 393);
            this.Controls.Add(this.loader);
            this.Controls.Add(this.tstrFiles);
            this.Controls.Add(this.lblFileType);
            this.Controls.Add(this.lblFileName);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.cmbFileType);
            this.Controls.Add(this.cmbFileName);
            this.Controls.Add(this.cmbCurrentDirectory);
            this.Controls.Add(this.lblCurrentDirectory);
            this.Controls.Add(this.lvFiles);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new global::System.Drawing.Size(565, 420);
            this.Name = "ZapiszPlikDialog.Designer";
            this.ShowIcon = false;
            this.SizeGripStyle = global::System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "Save File";
            this.Load += new System.EventHandler(this.SaveFileDialogForm_Load);
            this.tstrFiles.ResumeLayout(false);
            this.tstrFiles.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.loader)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        RadioButton rbLargeIcons = new RadioButton();
        RadioButton rbTiles = new RadioButton();
        RadioButton rbSmallIcons = new RadioButton();
        RadioButton rbList = new RadioButton();
        RadioButton rbDetails = new RadioButton();

        private void InitializeMyComponent()
        {
            
            rbLargeIcons.Text = "Duże ikony";
            rbLargeIcons.FlatStyle = FlatStyle.Flat;
            rbLargeIcons.BackColor = System.Drawing.SystemColors.Menu;
            rbLargeIcons.Name = "btnLargeIcons";
            rbLargeIcons.CheckedChanged +=new EventHandler(rbViewType_CheckedChanged);
            ToolStripControlHost toolHost = new ToolStripControlHost(rbLargeIcons);
            
            rbTiles.Text = "Płytki";
            rbTiles.FlatStyle = FlatStyle.Flat;
            rbTiles.BackColor = System.Drawing.SystemColors.Menu;
            rbTiles.Name = "rbTiles";
            rbTiles.CheckedChanged += new EventHandler(rbViewType_CheckedChanged);
            ToolStripControlHost toolHost2 = new ToolStripControlHost(rbTiles);
            
            rbSmallIcons.Text = "Małe ikony";
            rbSmallIcons.FlatStyle = FlatStyle.Flat;
            rbSmallIcons.BackColor = System.Drawing.SystemColors.Menu;
            rbSmallIcons.Name = "rbSmallIcons";
            rbSmallIcons.CheckedChanged += new EventHandler(rbViewType_CheckedChanged);
            ToolStripControlHost toolHost3 = new ToolStripControlHost(rbSmallIcons);
            
            rbList.Text = "Lista";
            rbList.FlatStyle = FlatStyle.Flat;
            rbList.BackColor = Color.Transparent;
            rbList.Name = "rbList";
            rbList.CheckedChanged += new EventHandler(rbViewType_CheckedChanged);
            ToolStripControlHost toolHost4 = new ToolStripControlHost(rbList);

            rbDetails.Text = "Szczegóły";
            rbDetails.FlatStyle = FlatStyle.Flat;
            rbDetails.BackColor = Color.Transparent;
            rbDetails.Name = "rbDetails";
            rbDetails.CheckedChanged += new EventHandler(rbViewType_CheckedChanged);
            ToolStripControlHost toolHost5 = new ToolStripControlHost(rbDetails);
            
            btnViewType.DropDownItems.Clear();
            btnViewType.DropDownItems.Add(toolHost4);
            btnViewType.DropDownItems.Add(toolHost5);
            rbList.Checked=true;
        }
        #endregion
    }
}
