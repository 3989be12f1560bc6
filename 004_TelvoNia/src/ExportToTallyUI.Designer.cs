namespace TelvoNia
{
    partial class ExportToTallyUI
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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label_firmName = new System.Windows.Forms.Label();
            this.label_firmAddress = new System.Windows.Forms.Label();
            this.label_firmGSTIN = new System.Windows.Forms.Label();
            this.label_from = new System.Windows.Forms.Label();
            this.dateTimePicker_from = new System.Windows.Forms.DateTimePicker();
            this.label_to = new System.Windows.Forms.Label();
            this.dateTimePicker_to = new System.Windows.Forms.DateTimePicker();
            this.button_export = new TelvoNia.ALTAVEXButton();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(255)))));
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.label_firmName, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label_firmAddress, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label_firmGSTIN, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label_from, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.dateTimePicker_from, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.label_to, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.dateTimePicker_to, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.button_export, 0, 5);
            this.tableLayoutPanel1.SetColumnSpan(this.label_firmName, 2);
            this.tableLayoutPanel1.SetColumnSpan(this.label_firmAddress, 2);
            this.tableLayoutPanel1.SetColumnSpan(this.label_firmGSTIN, 2);
            this.tableLayoutPanel1.SetColumnSpan(this.button_export, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(20, 10, 20, 20);
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(440, 400);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // label_firmName
            // 
            this.label_firmName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_firmName.AutoSize = true;
            this.label_firmName.Font = new System.Drawing.Font("Consolas", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_firmName.ForeColor = System.Drawing.Color.Navy;
            this.label_firmName.Name = "label_firmName";
            this.label_firmName.TabIndex = 3;
            // 
            // label_firmAddress
            // 
            this.label_firmAddress.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_firmAddress.AutoSize = true;
            this.label_firmAddress.Name = "label_firmAddress";
            this.label_firmAddress.TabIndex = 4;
            // 
            // label_firmGSTIN
            // 
            this.label_firmGSTIN.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_firmGSTIN.AutoSize = true;
            this.label_firmGSTIN.Name = "label_firmGSTIN";
            this.label_firmGSTIN.TabIndex = 5;
            // 
            // label_from
            // 
            this.label_from.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_from.AutoSize = true;
            this.label_from.Name = "label_from";
            this.label_from.TabIndex = 6;
            this.label_from.Text = "From";
            // 
            // dateTimePicker_from
            // 
            this.dateTimePicker_from.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.dateTimePicker_from.CustomFormat = "dd/MM/yyyy";
            this.dateTimePicker_from.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_from.Name = "dateTimePicker_from";
            this.dateTimePicker_from.Size = new System.Drawing.Size(140, 27);
            this.dateTimePicker_from.TabIndex = 0;
            // 
            // label_to
            // 
            this.label_to.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_to.AutoSize = true;
            this.label_to.Name = "label_to";
            this.label_to.TabIndex = 7;
            this.label_to.Text = "To";
            // 
            // dateTimePicker_to
            // 
            this.dateTimePicker_to.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.dateTimePicker_to.CustomFormat = "dd/MM/yyyy";
            this.dateTimePicker_to.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_to.Name = "dateTimePicker_to";
            this.dateTimePicker_to.Size = new System.Drawing.Size(140, 27);
            this.dateTimePicker_to.TabIndex = 1;
            // 
            // button_export
            // 
            this.button_export.Margin = new System.Windows.Forms.Padding(3);
            this.button_export.Name = "button_export";
            this.button_export.TabIndex = 2;
            this.button_export.Text = "Export";
            this.button_export.Click += new System.EventHandler(this.button_export_Click);
            // 
            // ExportToTallyUI
            // 
            this.AcceptButton = this.button_export;
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(440, 400);
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportToTallyUI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Export to Tally";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label_firmName;
        private System.Windows.Forms.Label label_firmAddress;
        private System.Windows.Forms.Label label_firmGSTIN;
        private System.Windows.Forms.Label label_from;
        private System.Windows.Forms.DateTimePicker dateTimePicker_from;
        private System.Windows.Forms.Label label_to;
        private System.Windows.Forms.DateTimePicker dateTimePicker_to;
        private TelvoNia.ALTAVEXButton button_export;
    }
}
