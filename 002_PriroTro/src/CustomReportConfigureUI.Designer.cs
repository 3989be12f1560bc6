namespace PriroTro
{
    partial class CustomReportConfigureUI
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
            this.panel_input = new System.Windows.Forms.Panel();
            this.listBox_reports = new System.Windows.Forms.ListBox();
            this.label_name = new System.Windows.Forms.Label();
            this.textBox_name = new System.Windows.Forms.TextBox();
            this.label_filter1 = new System.Windows.Forms.Label();
            this.comboBox_filter1 = new System.Windows.Forms.ComboBox();
            this.label_filter2 = new System.Windows.Forms.Label();
            this.comboBox_filter2 = new System.Windows.Forms.ComboBox();
            this.label_filter3 = new System.Windows.Forms.Label();
            this.comboBox_filter3 = new System.Windows.Forms.ComboBox();
            this.button_add = new System.Windows.Forms.Button();
            this.button_change = new System.Windows.Forms.Button();
            this.button_delete = new System.Windows.Forms.Button();
            this.label_message = new System.Windows.Forms.Label();
            this.panel_input.SuspendLayout();
            this.SuspendLayout();
            // 
            // listBox_reports
            // 
            this.listBox_reports.Location = new System.Drawing.Point(12, 12);
            this.listBox_reports.Name = "listBox_reports";
            this.listBox_reports.Size = new System.Drawing.Size(300, 244);
            this.listBox_reports.TabIndex = 0;
            this.listBox_reports.SelectedIndexChanged += new System.EventHandler(this.listBox_reports_SelectedIndexChanged);
            // 
            // label_name
            // 
            this.label_name.Location = new System.Drawing.Point(330, 16);
            this.label_name.Name = "label_name";
            this.label_name.Size = new System.Drawing.Size(90, 20);
            this.label_name.Text = "Name";
            // 
            // textBox_name
            // 
            this.textBox_name.Location = new System.Drawing.Point(430, 12);
            this.textBox_name.Name = "textBox_name";
            this.textBox_name.Size = new System.Drawing.Size(300, 27);
            this.textBox_name.TabIndex = 1;
            // 
            // label_filter1
            // 
            this.label_filter1.Location = new System.Drawing.Point(330, 56);
            this.label_filter1.Name = "label_filter1";
            this.label_filter1.Size = new System.Drawing.Size(90, 20);
            this.label_filter1.Text = "Filter 1";
            // 
            // comboBox_filter1
            // 
            this.comboBox_filter1.Location = new System.Drawing.Point(430, 52);
            this.comboBox_filter1.Name = "comboBox_filter1";
            this.comboBox_filter1.Size = new System.Drawing.Size(300, 28);
            this.comboBox_filter1.TabIndex = 2;
            this.comboBox_filter1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label_filter2
            // 
            this.label_filter2.Location = new System.Drawing.Point(330, 96);
            this.label_filter2.Name = "label_filter2";
            this.label_filter2.Size = new System.Drawing.Size(90, 20);
            this.label_filter2.Text = "Filter 2";
            // 
            // comboBox_filter2
            // 
            this.comboBox_filter2.Location = new System.Drawing.Point(430, 92);
            this.comboBox_filter2.Name = "comboBox_filter2";
            this.comboBox_filter2.Size = new System.Drawing.Size(300, 28);
            this.comboBox_filter2.TabIndex = 3;
            this.comboBox_filter2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label_filter3
            // 
            this.label_filter3.Location = new System.Drawing.Point(330, 136);
            this.label_filter3.Name = "label_filter3";
            this.label_filter3.Size = new System.Drawing.Size(90, 20);
            this.label_filter3.Text = "Filter 3";
            // 
            // comboBox_filter3
            // 
            this.comboBox_filter3.Location = new System.Drawing.Point(430, 132);
            this.comboBox_filter3.Name = "comboBox_filter3";
            this.comboBox_filter3.Size = new System.Drawing.Size(300, 28);
            this.comboBox_filter3.TabIndex = 4;
            this.comboBox_filter3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // button_add
            // 
            this.button_add.Location = new System.Drawing.Point(430, 176);
            this.button_add.Name = "button_add";
            this.button_add.Size = new System.Drawing.Size(96, 32);
            this.button_add.TabIndex = 5;
            this.button_add.Text = "Add";
            this.button_add.Click += new System.EventHandler(this.button_add_Click);
            // 
            // button_change
            // 
            this.button_change.Location = new System.Drawing.Point(534, 176);
            this.button_change.Name = "button_change";
            this.button_change.Size = new System.Drawing.Size(96, 32);
            this.button_change.TabIndex = 6;
            this.button_change.Text = "Change";
            this.button_change.Click += new System.EventHandler(this.button_change_Click);
            // 
            // button_delete
            // 
            this.button_delete.Location = new System.Drawing.Point(638, 176);
            this.button_delete.Name = "button_delete";
            this.button_delete.Size = new System.Drawing.Size(96, 32);
            this.button_delete.TabIndex = 7;
            this.button_delete.Text = "Delete";
            this.button_delete.Click += new System.EventHandler(this.button_delete_Click);
            // 
            // label_message
            // 
            this.label_message.Location = new System.Drawing.Point(12, 268);
            this.label_message.Name = "label_message";
            this.label_message.Size = new System.Drawing.Size(718, 24);
            this.label_message.Text = "";
            // 
            // panel_input
            // 
            this.panel_input.Controls.Add(this.listBox_reports);
            this.panel_input.Controls.Add(this.label_name);
            this.panel_input.Controls.Add(this.textBox_name);
            this.panel_input.Controls.Add(this.label_filter1);
            this.panel_input.Controls.Add(this.comboBox_filter1);
            this.panel_input.Controls.Add(this.label_filter2);
            this.panel_input.Controls.Add(this.comboBox_filter2);
            this.panel_input.Controls.Add(this.label_filter3);
            this.panel_input.Controls.Add(this.comboBox_filter3);
            this.panel_input.Controls.Add(this.button_add);
            this.panel_input.Controls.Add(this.button_change);
            this.panel_input.Controls.Add(this.button_delete);
            this.panel_input.Location = new System.Drawing.Point(0, 0);
            this.panel_input.Name = "panel_input";
            this.panel_input.Size = new System.Drawing.Size(744, 264);
            this.panel_input.TabIndex = 0;
            // 
            // CustomReportConfigureUI
            // 
            this.ClientSize = new System.Drawing.Size(744, 300);
            this.Controls.Add(this.panel_input);
            this.Controls.Add(this.label_message);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomReportConfigureUI";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configure Custom Reports";
            this.panel_input.ResumeLayout(false);
            this.panel_input.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel_input;
        private System.Windows.Forms.ListBox listBox_reports;
        private System.Windows.Forms.Label label_name;
        private System.Windows.Forms.TextBox textBox_name;
        private System.Windows.Forms.Label label_filter1;
        private System.Windows.Forms.ComboBox comboBox_filter1;
        private System.Windows.Forms.Label label_filter2;
        private System.Windows.Forms.ComboBox comboBox_filter2;
        private System.Windows.Forms.Label label_filter3;
        private System.Windows.Forms.ComboBox comboBox_filter3;
        private System.Windows.Forms.Button button_add;
        private System.Windows.Forms.Button button_change;
        private System.Windows.Forms.Button button_delete;
        private System.Windows.Forms.Label label_message;
    }
}
