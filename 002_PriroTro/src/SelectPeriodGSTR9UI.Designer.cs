namespace PriroTro
{
    partial class SelectPeriodGSTR9UI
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
            this.checkBox_calcGSTonHSNWiseTotalTaxable = new System.Windows.Forms.CheckBox();
            this.checkBox_adjustCNDNinHSNSummary = new System.Windows.Forms.CheckBox();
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
            // checkBox_calcGSTonHSNWiseTotalTaxable
            // 
            this.checkBox_calcGSTonHSNWiseTotalTaxable.AutoSize = true;
            this.checkBox_calcGSTonHSNWiseTotalTaxable.Checked = true;
            this.checkBox_calcGSTonHSNWiseTotalTaxable.Location = new System.Drawing.Point(20, 100);
            this.checkBox_calcGSTonHSNWiseTotalTaxable.Name = "checkBox_calcGSTonHSNWiseTotalTaxable";
            this.checkBox_calcGSTonHSNWiseTotalTaxable.TabIndex = 2;
            this.checkBox_calcGSTonHSNWiseTotalTaxable.Text = "Calculate GST on HSN-wise total taxable value";
            // 
            // checkBox_adjustCNDNinHSNSummary
            // 
            this.checkBox_adjustCNDNinHSNSummary.AutoSize = true;
            this.checkBox_adjustCNDNinHSNSummary.Location = new System.Drawing.Point(20, 130);
            this.checkBox_adjustCNDNinHSNSummary.Name = "checkBox_adjustCNDNinHSNSummary";
            this.checkBox_adjustCNDNinHSNSummary.TabIndex = 3;
            this.checkBox_adjustCNDNinHSNSummary.Text = "Adjust credit/debit notes in HSN summary";
            // 
            // button_ok
            // 
            this.button_ok.Location = new System.Drawing.Point(80, 170);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(160, 32);
            this.button_ok.TabIndex = 4;
            this.button_ok.Text = "OK";
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // SelectPeriodGSTR9UI
            // 
            this.AcceptButton = this.button_ok;
            this.ClientSize = new System.Drawing.Size(400, 222);
            this.Controls.Add(this.label_fromDate);
            this.Controls.Add(this.label_toDate);
            this.Controls.Add(this.dateTimePicker_fromDate);
            this.Controls.Add(this.dateTimePicker_toDate);
            this.Controls.Add(this.checkBox_calcGSTonHSNWiseTotalTaxable);
            this.Controls.Add(this.checkBox_adjustCNDNinHSNSummary);
            this.Controls.Add(this.button_ok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectPeriodGSTR9UI";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "GSTR-9 Period";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label_fromDate;
        private System.Windows.Forms.Label label_toDate;
        private System.Windows.Forms.DateTimePicker dateTimePicker_fromDate;
        private System.Windows.Forms.DateTimePicker dateTimePicker_toDate;
        private System.Windows.Forms.CheckBox checkBox_calcGSTonHSNWiseTotalTaxable;
        private System.Windows.Forms.CheckBox checkBox_adjustCNDNinHSNSummary;
        private System.Windows.Forms.Button button_ok;
    }
}
