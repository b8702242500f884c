namespace SelroTro.Ogolne
{
    partial class FmPleaseWaitSmall
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FmPleaseWaitSmall));
            this.lblMessage = new System.Windows.Forms.Label();
            this.picWaitImage = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picWaitImage)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblMessage.Location = new System.Drawing.Point(12, 36);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(118, 16);
            this.lblMessage.TabIndex = 2;
            this.lblMessage.Text = "{lblMessage.Text}";
            // 
            // picWaitImage
            // 
            this.picWaitImage.Image = ((System.Drawing.Image)(resources.GetObject("picWaitImage.Image")));
            this.picWaitImage.Location = new System.Drawing.Point(228, 25);
            this.picWaitImage.Name = "picWaitImage";
            this.picWaitImage.Size = new System.Drawing.Size(45, 45);
            this.picWaitImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picWaitImage.TabIndex = 3;
            this.picWaitImage.TabStop = false;
            // 
            // FmPleaseWaitSmall
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.ClientSize = new System.Drawing.Size(300, 92);
            this.ControlBox = false;
            this.Controls.Add(this.picWaitImage);
            this.Controls.Add(this.lblMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Opacity = 95D;
            this.Name = "FmPleaseWaitSmall";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "5";
            this.Load += new System.EventHandler(this.FmPleaseWaitSmall_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picWaitImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.PictureBox picWaitImage;
    }
}
