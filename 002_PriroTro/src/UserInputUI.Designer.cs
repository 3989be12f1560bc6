namespace PriroTro
{
    partial class UserInputUI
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
            this.label_reportName = new System.Windows.Forms.Label();
            this.tableLayoutPanel_filters = new System.Windows.Forms.TableLayoutPanel();
            this.label_fromDate = new System.Windows.Forms.Label();
            this.label_toDate = new System.Windows.Forms.Label();
            this.dateTimePicker_fromDate = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker_toDate = new System.Windows.Forms.DateTimePicker();
            this.button_show = new System.Windows.Forms.Button();
            this.tableLayoutPanel_filters.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_reportName
            // 
            this.label_reportName.Dock = System.Windows.Forms.DockStyle.Top;
            this.label_reportName.Font = new System.Drawing.Font("Consolas", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_reportName.ForeColor = System.Drawing.Color.Navy;
            this.label_reportName.Name = "label_reportName";
            this.label_reportName.Size = new System.Drawing.Size(460, 36);
            this.label_reportName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanel_filters
            // 
            this.tableLayoutPanel_filters.AutoSize = true;
            this.tableLayoutPanel_filters.ColumnCount = 2;
            this.tableLayoutPanel_filters.Controls.Add(this.label_fromDate, 0, 0);
            this.tableLayoutPanel_filters.Controls.Add(this.dateTimePicker_fromDate, 1, 0);
            this.tableLayoutPanel_filters.Controls.Add(this.label_toDate, 0, 1);
            this.tableLayoutPanel_filters.Controls.Add(this.dateTimePicker_toDate, 1, 1);
            this.tableLayoutPanel_filters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_filters.Name = "tableLayoutPanel_filters";
            this.tableLayoutPanel_filters.Padding = new System.Windows.Forms.Padding(10);
            // 
            // label_fromDate
            // 
            this.label_fromDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_fromDate.AutoSize = true;
            this.label_fromDate.Name = "label_fromDate";
            this.label_fromDate.Text = "From";
            // 
            // label_toDate
            // 
            this.label_toDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_toDate.AutoSize = true;
            this.label_toDate.Name = "label_toDate";
            this.label_toDate.Text = "To";
            // 
            // dateTimePicker_fromDate
            // 
            this.dateTimePicker_fromDate.CustomFormat = "dd-MMM-yyyy";
            this.dateTimePicker_fromDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_fromDate.Name = "dateTimePicker_fromDate";
            this.dateTimePicker_fromDate.Size = new System.Drawing.Size(160, 27);
            this.dateTimePicker_fromDate.TabIndex = 0;
            // 
            // dateTimePicker_toDate
            // 
            this.dateTimePicker_toDate.CustomFormat = "dd-MMM-yyyy";
            this.dateTimePicker_toDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_toDate.Name = "dateTimePicker_toDate";
            this.dateTimePicker_toDate.Size = new System.Drawing.Size(160, 27);
            this.dateTimePicker_toDate.TabIndex = 1;
            // 
            // button_show
            // 
            this.button_show.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.button_show.Name = "button_show";
            this.button_show.Size = new System.Drawing.Size(460, 36);
            this.button_show.TabIndex = 10;
            this.button_show.Text = "Show";
            this.button_show.UseVisualStyleBackColor = true;
            this.button_show.Click += new System.EventHandler(this.button_show_Click);
            // 
            // UserInputUI
            // 
            this.AcceptButton = this.button_show;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(460, 420);
            this.Controls.Add(this.tableLayoutPanel_filters);
            this.Controls.Add(this.button_show);
            this.Controls.Add(this.label_reportName);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserInputUI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Report";
            this.tableLayoutPanel_filters.ResumeLayout(false);
            this.tableLayoutPanel_filters.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label_reportName;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_filters;
        private System.Windows.Forms.Label label_fromDate;
        private System.Windows.Forms.Label label_toDate;
        internal System.Windows.Forms.DateTimePicker dateTimePicker_fromDate;
        internal System.Windows.Forms.DateTimePicker dateTimePicker_toDate;
        private System.Windows.Forms.Button button_show;
    }
}
