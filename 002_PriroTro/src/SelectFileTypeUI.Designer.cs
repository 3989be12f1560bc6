namespace PriroTro
{
    partial class SelectFileTypeUI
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
            this.button_excel = new System.Windows.Forms.Button();
            this.button_json = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button_excel
            // 
            this.button_excel.Location = new System.Drawing.Point(20, 20);
            this.button_excel.Name = "button_excel";
            this.button_excel.Size = new System.Drawing.Size(110, 40);
            this.button_excel.TabIndex = 0;
            this.button_excel.Text = "Excel";
            this.button_excel.Click += new System.EventHandler(this.button_excel_Click);
            // 
            // button_json
            // 
            this.button_json.Location = new System.Drawing.Point(140, 20);
            this.button_json.Name = "button_json";
            this.button_json.Size = new System.Drawing.Size(110, 40);
            this.button_json.TabIndex = 1;
            this.button_json.Text = "JSON";
            this.button_json.Click += new System.EventHandler(this.button_json_Click);
            // 
            // SelectFileTypeUI
            // 
            this.ClientSize = new System.Drawing.Size(270, 80);
            this.Controls.Add(this.button_excel);
            this.Controls.Add(this.button_json);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectFileTypeUI";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select File Type";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button button_excel;
        private System.Windows.Forms.Button button_json;
    }
}
