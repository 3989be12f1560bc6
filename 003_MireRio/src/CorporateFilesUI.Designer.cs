namespace MireRio
{
    partial class CorporateFilesUI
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblFirm = new System.Windows.Forms.Label();
            this.lstFiles = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // lblFirm
            // 
            this.lblFirm.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblFirm.Location = new System.Drawing.Point(0, 0);
            this.lblFirm.Name = "lblFirm";
            this.lblFirm.Size = new System.Drawing.Size(484, 30);
            this.lblFirm.TabIndex = 0;
            this.lblFirm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lstFiles
            // 
            this.lstFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstFiles.Location = new System.Drawing.Point(0, 30);
            this.lstFiles.Name = "lstFiles";
            this.lstFiles.Size = new System.Drawing.Size(484, 131);
            this.lstFiles.TabIndex = 1;
            // 
            // CorporateFilesUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 161);
            this.Controls.Add(this.lstFiles);
            this.Controls.Add(this.lblFirm);
            this.Name = "CorporateFilesUI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Corporate Files";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblFirm;
        private System.Windows.Forms.ListBox lstFiles;
    }
}
