namespace PriroTro
{
    partial class SelectPeriodUI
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
            this.label_fromDate = new System.Windows.Forms.Label();
            this.label_toDate = new System.Windows.Forms.Label();
            this.dateTimePicker_fromDate = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker_toDate = new System.Windows.Forms.DateTimePicker();
            this.button_ok = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_fromDate
            // 
            this.label_fromDate.AutoSize = true;
            this.label_fromDate.Location = new System.Drawing.Point(20, 24);
            this.label_fromDate.Name = "label_fromDate";
            this.label_fromDate.Text = "From";
            // 
            // label_toDate
            // 
            this.label_toDate.AutoSize = true;
            this.label_toDate.Location = new System.Drawing.Point(20, 64);
            this.label_toDate.Name = "label_toDate";
            this.label_toDate.Text = "To";
            // 
            // dateTimePicker_fromDate
            // 
            this.dateTimePicker_fromDate.CustomFormat = "dd-MMM-yyyy";
            this.dateTimePicker_fromDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_fromDate.Location = new System.Drawing.Point(80, 20);
            this.dateTimePicker_fromDate.Name = "dateTimePicker_fromDate";
            this.dateTimePicker_fromDate.Size = new System.Drawing.Size(160, 27);
            this.dateTimePicker_fromDate.TabIndex = 0;
            // 
            // dateTimePicker_toDate
            // 
            this.dateTimePicker_toDate.CustomFormat = "dd-MMM-yyyy";
            this.dateTimePicker_toDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_toDate.Location = new System.Drawing.Point(80, 60);
            this.dateTimePicker_toDate.Name = "dateTimePicker_toDate";
            this.dateTimePicker_toDate.Size = new System.Drawing.Size(160, 27);
            this.dateTimePicker_toDate.TabIndex = 1;
            // 
            // button_ok
            // 
            this.button_ok.Location = new System.Drawing.Point(80, 104);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(160, 32);
            this.button_ok.TabIndex = 2;
            this.button_ok.Text = "OK";
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // SelectPeriodUI
            // 
            this.AcceptButton = this.button_ok;
            this.ClientSize = new System.Drawing.Size(270, 156);
            this.Controls.Add(this.label_fromDate);
            this.Controls.Add(this.label_toDate);
            this.Controls.Add(this.dateTimePicker_fromDate);
            this.Controls.Add(this.dateTimePicker_toDate);
            this.Controls.Add(this.button_ok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectPeriodUI";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select Period";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label_fromDate;
        private System.Windows.Forms.Label label_toDate;
        private System.Windows.Forms.DateTimePicker dateTimePicker_fromDate;
        private System.Windows.Forms.DateTimePicker dateTimePicker_toDate;
        private System.Windows.Forms.Button button_ok;
    }
}
