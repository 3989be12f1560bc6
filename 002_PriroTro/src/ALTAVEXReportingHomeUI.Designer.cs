namespace PriroTro
{
    partial class ALTAVEXReportingHomeUI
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
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Configure");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Custom Report", new System.Windows.Forms.TreeNode[] {
            treeNode1});
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Invoice Wise");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Day Wise");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Customer Wise");
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("Sale", new System.Windows.Forms.TreeNode[] {
            treeNode3,
            treeNode4,
            treeNode5});
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("Invoice Wise");
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("Day Wise");
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("Supplier Wise");
            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("Purchase", new System.Windows.Forms.TreeNode[] {
            treeNode7,
            treeNode8,
            treeNode9});
            System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("Credit Note");
            System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("Debit Note");
            System.Windows.Forms.TreeNode treeNode13 = new System.Windows.Forms.TreeNode("Cr/Dr Note", new System.Windows.Forms.TreeNode[] {
            treeNode11,
            treeNode12});
            System.Windows.Forms.TreeNode treeNode14 = new System.Windows.Forms.TreeNode("Company Wise");
            System.Windows.Forms.TreeNode treeNode15 = new System.Windows.Forms.TreeNode("Item Wise");
            System.Windows.Forms.TreeNode treeNode16 = new System.Windows.Forms.TreeNode("Sale Statement", new System.Windows.Forms.TreeNode[] {
            treeNode14,
            treeNode15});
            System.Windows.Forms.TreeNode treeNode17 = new System.Windows.Forms.TreeNode("Company", new System.Windows.Forms.TreeNode[] {
            treeNode16});
            System.Windows.Forms.TreeNode treeNode18 = new System.Windows.Forms.TreeNode("GST Summary");
            System.Windows.Forms.TreeNode treeNode19 = new System.Windows.Forms.TreeNode("GSTR-1");
            System.Windows.Forms.TreeNode treeNode20 = new System.Windows.Forms.TreeNode("GSTR-1 (IFF)");
            System.Windows.Forms.TreeNode treeNode21 = new System.Windows.Forms.TreeNode("GSTR-2");
            System.Windows.Forms.TreeNode treeNode22 = new System.Windows.Forms.TreeNode("GSTR-3B");
            System.Windows.Forms.TreeNode treeNode23 = new System.Windows.Forms.TreeNode("GSTR-4");
            System.Windows.Forms.TreeNode treeNode24 = new System.Windows.Forms.TreeNode("GSTR-9");
            System.Windows.Forms.TreeNode treeNode25 = new System.Windows.Forms.TreeNode("GSTR-9A");
            System.Windows.Forms.TreeNode treeNode26 = new System.Windows.Forms.TreeNode("GSTR-9C");
            System.Windows.Forms.TreeNode treeNode27 = new System.Windows.Forms.TreeNode("Purchase Register");
            System.Windows.Forms.TreeNode treeNode28 = new System.Windows.Forms.TreeNode("GST Returns", new System.Windows.Forms.TreeNode[] {
            treeNode18,
            treeNode19,
            treeNode20,
            treeNode21,
            treeNode22,
            treeNode23,
            treeNode24,
            treeNode25,
            treeNode26,
            treeNode27});
            System.Windows.Forms.TreeNode treeNode29 = new System.Windows.Forms.TreeNode("Excel (Offline Tool)");
            System.Windows.Forms.TreeNode treeNode30 = new System.Windows.Forms.TreeNode("Registered (B2B)(4)");
            System.Windows.Forms.TreeNode treeNode31 = new System.Windows.Forms.TreeNode("Unregistered Large (B2CL)(5)");
            System.Windows.Forms.TreeNode treeNode32 = new System.Windows.Forms.TreeNode("Unregistered Small (B2CS)(7)");
            System.Windows.Forms.TreeNode treeNode33 = new System.Windows.Forms.TreeNode("Exempt/Nil (8)");
            System.Windows.Forms.TreeNode treeNode34 = new System.Windows.Forms.TreeNode("HSN Summary (12)");
            System.Windows.Forms.TreeNode treeNode35 = new System.Windows.Forms.TreeNode("Outward Supplies", new System.Windows.Forms.TreeNode[] {
            treeNode29,
            treeNode30,
            treeNode31,
            treeNode32,
            treeNode33,
            treeNode34});
            System.Windows.Forms.TreeNode treeNode36 = new System.Windows.Forms.TreeNode("Excel (Offline Tool)");
            System.Windows.Forms.TreeNode treeNode37 = new System.Windows.Forms.TreeNode("Registered (3)");
            System.Windows.Forms.TreeNode treeNode38 = new System.Windows.Forms.TreeNode("Exempt/Nil (7)");
            System.Windows.Forms.TreeNode treeNode39 = new System.Windows.Forms.TreeNode("HSN Summary (13)");
            System.Windows.Forms.TreeNode treeNode40 = new System.Windows.Forms.TreeNode("Inward Supplies", new System.Windows.Forms.TreeNode[] {
            treeNode36,
            treeNode37,
            treeNode38,
            treeNode39});
            System.Windows.Forms.TreeNode treeNode41 = new System.Windows.Forms.TreeNode("Excel (Offline Tool)");
            System.Windows.Forms.TreeNode treeNode42 = new System.Windows.Forms.TreeNode("3B");
            System.Windows.Forms.TreeNode treeNode43 = new System.Windows.Forms.TreeNode("In/Out Monthly Supply", new System.Windows.Forms.TreeNode[] {
            treeNode41,
            treeNode42});
            System.Windows.Forms.TreeNode treeNode44 = new System.Windows.Forms.TreeNode("Excel (Offline Tool)");
            System.Windows.Forms.TreeNode treeNode45 = new System.Windows.Forms.TreeNode("Registered Inward Supplies (4A)");
            System.Windows.Forms.TreeNode treeNode46 = new System.Windows.Forms.TreeNode("Sale Day Wise");
            System.Windows.Forms.TreeNode treeNode47 = new System.Windows.Forms.TreeNode("Turnover & Tax");
            System.Windows.Forms.TreeNode treeNode48 = new System.Windows.Forms.TreeNode("Composition", new System.Windows.Forms.TreeNode[] {
            treeNode44,
            treeNode45,
            treeNode46,
            treeNode47});
            System.Windows.Forms.TreeNode treeNode49 = new System.Windows.Forms.TreeNode("GST Reports", new System.Windows.Forms.TreeNode[] {
            treeNode35,
            treeNode40,
            treeNode43,
            treeNode48});
            System.Windows.Forms.TreeNode treeNode50 = new System.Windows.Forms.TreeNode("Match GSTR-2");
            System.Windows.Forms.TreeNode treeNode51 = new System.Windows.Forms.TreeNode("Invalid GSTIN");
            System.Windows.Forms.TreeNode treeNode52 = new System.Windows.Forms.TreeNode("Misc.", new System.Windows.Forms.TreeNode[] {
            treeNode51});
            System.Windows.Forms.TreeNode treeNode53 = new System.Windows.Forms.TreeNode("E-Mail");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ALTAVEXReportingHomeUI));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.headingBar1 = new HeadingBar();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.label_firmName = new System.Windows.Forms.Label();
            this.label_firmYear = new System.Windows.Forms.Label();
            this.label_firmGSTIN = new System.Windows.Forms.Label();
            this.label_estimateIndicator = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Inset;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.headingBar1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label_estimateIndicator, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 4F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 93F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 3F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1782, 953);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // headingBar1
            // 
            this.headingBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.headingBar1.HeadingFont = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.headingBar1.HeadingText = "ALTAVEX REPORTING APP";
            this.headingBar1.Location = new System.Drawing.Point(2, 2);
            this.headingBar1.Margin = new System.Windows.Forms.Padding(0);
            this.headingBar1.Name = "headingBar1";
            this.headingBar1.Size = new System.Drawing.Size(1778, 37);
            this.headingBar1.TabIndex = 1;
            this.headingBar1.TabStop = false;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 42F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 58F));
            this.tableLayoutPanel3.Controls.Add(this.treeView1, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel2, 1, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(5, 44);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(1772, 872);
            this.tableLayoutPanel3.TabIndex = 3;
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.Font = new System.Drawing.Font("Consolas", 15F);
            this.treeView1.Indent = 30;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Margin = new System.Windows.Forms.Padding(0);
            this.treeView1.Name = "treeView1";
            treeNode1.Name = "Node1";
            treeNode1.Tag = "Custom_Report_Configure";
            treeNode1.Text = "Configure";
            treeNode2.Name = "Node0";
            treeNode2.Text = "Custom Report";
            treeNode3.Name = "Node0";
            treeNode3.Tag = "Sale_TaxWise_InvoiceWise_All";
            treeNode3.Text = "Invoice Wise";
            treeNode4.Name = "Node1";
            treeNode4.Tag = "Sale_TaxWise_DayWise_All";
            treeNode4.Text = "Day Wise";
            treeNode5.Name = "Node0";
            treeNode5.Tag = "Sale_TaxWise_CustomerWise_All";
            treeNode5.Text = "Customer Wise";
            treeNode6.Name = "Node0";
            treeNode6.Text = "Sale";
            treeNode7.Name = "Node8";
            treeNode7.Tag = "Purchase_TaxWise_InvoiceWise_All";
            treeNode7.Text = "Invoice Wise";
            treeNode8.Name = "Node9";
            treeNode8.Tag = "Purchase_TaxWise_DayWise_All";
            treeNode8.Text = "Day Wise";
            treeNode9.Name = "Node4";
            treeNode9.Tag = "Purchase_TaxWise_SupplierWise_All";
            treeNode9.Text = "Supplier Wise";
            treeNode10.Name = "Node1";
            treeNode10.Text = "Purchase";
            treeNode11.Name = "Node1";
            treeNode11.Tag = "CreditNote_NoteWise";
            treeNode11.Text = "Credit Note";
            treeNode12.Name = "Node2";
            treeNode12.Tag = "DebitNote_NoteWise";
            treeNode12.Text = "Debit Note";
            treeNode13.Name = "Node0";
            treeNode13.Text = "Cr/Dr Note";
            treeNode14.Name = "Node0";
            treeNode14.Tag = "Company_SaleStatement_All";
            treeNode14.Text = "Company Wise";
            treeNode15.Name = "Node1";
            treeNode15.Tag = "Company_SaleStatement_ItemWise_All";
            treeNode15.Text = "Item Wise";
            treeNode16.Name = "SaleStatement";
            treeNode16.Tag = "CompanyRepWiseSaleStatement";
            treeNode16.Text = "Sale Statement";
            treeNode17.Name = "Node0";
            treeNode17.Text = "Company";
            treeNode18.Name = "gstSummary";
            treeNode18.Tag = "GST_Summary";
            treeNode18.Text = "GST Summary";
            treeNode19.Name = "Node1";
            treeNode19.Tag = "GSTR1_Excel_Tool_V2";
            treeNode19.Text = "GSTR-1";
            treeNode20.Name = "Node0";
            treeNode20.Tag = "GSTR1_Excel_Tool_IFF";
            treeNode20.Text = "GSTR-1 (IFF)";
            treeNode21.Name = "Node2";
            treeNode21.Tag = "GSTR2_Excel_Tool";
            treeNode21.Text = "GSTR-2";
            treeNode22.Name = "Node3";
            treeNode22.Tag = "GSTR3B_Excel_Tool";
            treeNode22.Text = "GSTR-3B";
            treeNode23.Name = "Node4";
            treeNode23.Tag = "GSTR4_Excel_Tool";
            treeNode23.Text = "GSTR-4";
            treeNode24.Name = "Node9";
            treeNode24.Tag = "GSTR9_Excel_Tool";
            treeNode24.Text = "GSTR-9";
            treeNode25.Name = "Node9A";
            treeNode25.Tag = "GSTR9A_Excel_Tool";
            treeNode25.Text = "GSTR-9A";
            treeNode26.Name = "Node9C";
            treeNode26.Tag = "GSTR9C_Excel_Tool";
            treeNode26.Text = "GSTR-9C";
            treeNode27.Name = "NodePurchaseRegister";
            treeNode27.Tag = "PURCHASE_REGISTER";
            treeNode27.Text = "Purchase Register";
            treeNode28.ForeColor = System.Drawing.Color.Indigo;
            treeNode28.Name = "Node0";
            treeNode28.Text = "GST Returns";
            treeNode29.Name = "Node0";
            treeNode29.Tag = "GSTR1_Excel_Tool_V2";
            treeNode29.Text = "Excel (Offline Tool)";
            treeNode30.Name = "Node5";
            treeNode30.Tag = "GSTR1_B2B";
            treeNode30.Text = "Registered (B2B)(4)";
            treeNode31.Name = "B2CL";
            treeNode31.Tag = "GSTR1_B2CL";
            treeNode31.Text = "Unregistered Large (B2CL)(5)";
            treeNode32.Name = "B2CS";
            treeNode32.Tag = "GSTR1_B2CS";
            treeNode32.Text = "Unregistered Small (B2CS)(7)";
            treeNode33.Name = "Node1";
            treeNode33.Tag = "GSTR1_Nil";
            treeNode33.Text = "Exempt/Nil (8)";
            treeNode34.Name = "Node0";
            treeNode34.Tag = "GSTR1_HSN";
            treeNode34.Text = "HSN Summary (12)";
            treeNode35.Name = "Node4";
            treeNode35.Text = "Outward Supplies";
            treeNode36.Name = "Node1";
            treeNode36.Tag = "GSTR2_Excel_Tool";
            treeNode36.Text = "Excel (Offline Tool)";
            treeNode37.Name = "Node1";
            treeNode37.Tag = "GSTR2_3";
            treeNode37.Text = "Registered (3)";
            treeNode38.Name = "Node2";
            treeNode38.Tag = "GSTR2_7";
            treeNode38.Text = "Exempt/Nil (7)";
            treeNode39.Name = "Node3";
            treeNode39.Tag = "GSTR2_13";
            treeNode39.Text = "HSN Summary (13)";
            treeNode40.Name = "Node0";
            treeNode40.Text = "Inward Supplies";
            treeNode41.Name = "Node0";
            treeNode41.Tag = "GSTR3B_Excel_Tool";
            treeNode41.Text = "Excel (Offline Tool)";
            treeNode42.Name = "Node3";
            treeNode42.Tag = "GSTR_3B";
            treeNode42.Text = "3B";
            treeNode43.Name = "Node2";
            treeNode43.Text = "In/Out Monthly Supply";
            treeNode44.Name = "Node1";
            treeNode44.Tag = "GSTR4_Excel_Tool";
            treeNode44.Text = "Excel (Offline Tool)";
            treeNode45.Name = "Node5";
            treeNode45.Tag = "GSTR4_4";
            treeNode45.Text = "Registered Inward Supplies (4A)";
            treeNode46.Name = "Node0";
            treeNode46.Tag = "Composition_Sale_DayWise";
            treeNode46.Text = "Sale Day Wise";
            treeNode47.Name = "Node0";
            treeNode47.Tag = "GSTR4_6";
            treeNode47.Text = "Turnover & Tax";
            treeNode48.Name = "Node4";
            treeNode48.Text = "Composition";
            treeNode49.Name = "Node17";
            treeNode49.Text = "GST Reports";
            treeNode50.Name = "Node0";
            treeNode50.Tag = "MatchGSTR2";
            treeNode50.Text = "Match GSTR-2";
            treeNode51.Name = "Node8";
            treeNode51.Tag = "ValidateGSTIN";
            treeNode51.Text = "Invalid GSTIN";
            treeNode52.Name = "Node6";
            treeNode52.Text = "Misc.";
            treeNode53.Name = "Node0";
            treeNode53.Tag = "Email";
            treeNode53.Text = "E-Mail";
            this.treeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode2,
            treeNode6,
            treeNode10,
            treeNode13,
            treeNode17,
            treeNode28,
            treeNode49,
            treeNode50,
            treeNode52,
            treeNode53});
            this.treeView1.Size = new System.Drawing.Size(744, 872);
            this.treeView1.TabIndex = 1;
            this.treeView1.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseDoubleClick);
            this.treeView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeView1_KeyDown);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.tableLayoutPanel2.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Inset;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel4, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(746, 2);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(2);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 85F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(1024, 868);
            this.tableLayoutPanel2.TabIndex = 2;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(255)))));
            this.tableLayoutPanel4.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Inset;
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel4.Controls.Add(this.tableLayoutPanel5, 0, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(5, 5);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 121F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(1014, 123);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 1;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Controls.Add(this.label_firmName, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.label_firmYear, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.label_firmGSTIN, 0, 2);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(2, 2);
            this.tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 3;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(1010, 119);
            this.tableLayoutPanel5.TabIndex = 0;
            // 
            // label_firmName
            // 
            this.label_firmName.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label_firmName.AutoSize = true;
            this.label_firmName.Font = new System.Drawing.Font("Consolas", 16F, System.Drawing.FontStyle.Bold);
            this.label_firmName.Location = new System.Drawing.Point(452, 7);
            this.label_firmName.Name = "label_firmName";
            this.label_firmName.Size = new System.Drawing.Size(105, 32);
            this.label_firmName.TabIndex = 0;
            this.label_firmName.Text = "label1";
            // 
            // label_firmYear
            // 
            this.label_firmYear.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label_firmYear.AutoSize = true;
            this.label_firmYear.Font = new System.Drawing.Font("Consolas", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_firmYear.Location = new System.Drawing.Point(460, 50);
            this.label_firmYear.Name = "label_firmYear";
            this.label_firmYear.Size = new System.Drawing.Size(90, 28);
            this.label_firmYear.TabIndex = 1;
            this.label_firmYear.Text = "label2";
            // 
            // label_firmGSTIN
            // 
            this.label_firmGSTIN.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label_firmGSTIN.AutoSize = true;
            this.label_firmGSTIN.Font = new System.Drawing.Font("Consolas", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_firmGSTIN.Location = new System.Drawing.Point(467, 89);
            this.label_firmGSTIN.Name = "label_firmGSTIN";
            this.label_firmGSTIN.Size = new System.Drawing.Size(76, 23);
            this.label_firmGSTIN.TabIndex = 2;
            this.label_firmGSTIN.Text = "label3";
            // 
            // label_estimateIndicator
            // 
            this.label_estimateIndicator.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_estimateIndicator.AutoSize = true;
            this.label_estimateIndicator.Location = new System.Drawing.Point(5, 927);
            this.label_estimateIndicator.Name = "label_estimateIndicator";
            this.label_estimateIndicator.Size = new System.Drawing.Size(12, 17);
            this.label_estimateIndicator.TabIndex = 4;
            this.label_estimateIndicator.Text = ".";
            // 
            // ALTAVEXReportingHomeUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(1782, 953);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ALTAVEXReportingHomeUI";
            this.Text = "ALTAVEX Reporting (R) v25.06.08";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Shown += new System.EventHandler(this.ALTAVEXReportingHomeUI_Shown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private HeadingBar headingBar1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.Label label_firmName;
        private System.Windows.Forms.Label label_firmYear;
        private System.Windows.Forms.Label label_firmGSTIN;
        private System.Windows.Forms.Label label_estimateIndicator;
    }
}
