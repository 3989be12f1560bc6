/*
 * Runs the main reporting window. The constructor that takes a firm code points the
 * connection-string settings at the data folders, loads the firm's header fields into the static
 * Firm holder and shows them in three labels. Meanwhile a pool task fills the "Custom Report"
 * branch of the tree from the custom report table. Pressing Enter on a tree leaf, or
 * double-clicking it, routes by the node's Tag to a parameter dialog, a report viewer, an external
 * program or a period dialog. For GST exports, the period dialog's event handler reads the
 * _reportName field set before that dialog opened, then asks for a target file, copies a template
 * from the working directory there and hands the path and period to an export window.
 * _customReportsDataTable and _gstrExportFileType are also written by one method or event and read
 * by another.
 */
using PriroTro.Properties;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Configuration;
using System.Windows.Forms;
using System.Globalization;
using System.Threading.Tasks;
using System.Data;
using System.Data.SqlClient;

namespace PriroTro
{
    public partial class ALTAVEXReportingHomeUI : Form
    {
        /// <summary>
        /// Holds the Tag of the node last activated in the tree, or the node's Text for a custom
        /// report. The period dialog's event handler switches on it, so it must be set before that
        /// dialog is shown.
        /// </summary>
        private string _reportName = "";
        /// <summary>
        /// Written by the background load of custom reports and read when a custom report or the
        /// Configure node is opened. It stays null until the first load finishes, and each reload
        /// replaces it with a new table.
        /// </summary>
        private DataTable _customReportsDataTable = null;
        /// <summary>
        /// Export format chosen in the file-type dialog and compared with "JSON". GSTR-1 export
        /// clears it before asking, so a dialog closed without a choice leaves it blank and the
        /// export stops.
        /// </summary>
        private string _gstrExportFileType = "";

        #region Constructors
        /// <summary>
        /// Used when the static Firm fields are already filled. Unlike the firm-code constructor it
        /// reads no data and only copies name, year and GSTIN into the labels.
        /// </summary>
        public ALTAVEXReportingHomeUI()
        {
            InitializeComponent();
            // Sets the culture of the UI thread, where the dialogs and the "dd-MMM" and "ddMMyy"
            // file names are built, so month abbreviations come out invariant, such as "Apr".
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            label_firmName.Text = Firm.FirmName;
            label_firmYear.Text = Firm.FirmYear;
            label_firmGSTIN.Text = "GSTIN: " + Firm.FirmGSTIN;
        }

        // http://stackoverflow.com/questions/3860326/c-sharp-keyboard-shortcuts-for-form-control-buttons
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape returns true, which marks the key as handled whether or not the user
            // confirmed. Ctrl+E falls through to the base handler after toggling.
            switch (keyData)
            {
                case (Keys.Escape):
                    // Button2 is the default, so pressing Enter on this prompt answers No.
                    DialogResult result = MessageBox.Show("Exit ALTAVEX Report App?", "", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2);
                    if (result == System.Windows.Forms.DialogResult.Yes)
                        Application.Exit();
                    return true;
                case (Keys.Control | Keys.E):
                    // The flag and the indicator label are toggled separately, the label by its
                    // own current text. They agree only while both start in matching states; the
                    // label starts as "." in the designer.
                    Firm.FirmEstimate = !Firm.FirmEstimate;
                    if (this.label_estimateIndicator.Text == ".")
                        this.label_estimateIndicator.Text = "E";
                    else
                        this.label_estimateIndicator.Text = ".";
                    // break rather than return, so after the toggle the key still goes to
                    // base.ProcessCmdKey.
                    break;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Firm-aware constructor. Any failure while setting up connections or reading the firm row
        /// lands in the catch, which either starts the provider installer or shows the exception,
        /// and then calls Close.
        /// </summary>
        public ALTAVEXReportingHomeUI(string firmCode)
        {
            InitializeComponent();
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

            try
            {
                // The main folder is the parent of the current working directory. The firm's data
                // folder is a subfolder of it named by the firm code.
                ConnectionInfo.MainFolderPath = Directory.GetParent(Directory.GetCurrentDirectory()).FullName;

                // Writes the connection string through the Settings indexer, pointing the OLE DB
                // provider at the main folder. RefreshSection follows so the connectionStrings
                // section is re-read.
                Properties.Settings.Default["ConnectionStringDrug5"] = "Provider=VFPOLEDB.1;Data Source=" + ConnectionInfo.MainFolderPath;
                ConfigurationManager.RefreshSection("connectionStrings");
                // Set before the query because FillByFirmCode below uses it as the key.
                Firm.FirmCode = firmCode;

                // The second connection string targets the firm's own folder, built from the firm
                // code passed in.
                ConnectionInfo.FirmDataFolderPath = ConnectionInfo.MainFolderPath + "\\" + firmCode;
                Properties.Settings.Default["ConnectionStringData"] = "Provider=VFPOLEDB.1;" +
                                                                                             "Data Source=" + ConnectionInfo.FirmDataFolderPath;
                ConfigurationManager.RefreshSection("connectionStrings");

                PriroTro.DataSetRetailTableAdapters.FirmsTableAdapter firmsTableAdapter = new PriroTro.DataSetRetailTableAdapters.FirmsTableAdapter();
                DataSetRetail.FirmsDataTable firmsTable = new DataSetRetail.FirmsDataTable();
                // Rows[0] below assumes the firm code matched a row. With no match the indexer
                // throws and the catch handles it.
                firmsTableAdapter.FillByFirmCode(firmsTable, Firm.FirmCode);

                Firm.FirmName = Convert.ToString(firmsTable.Rows[0]["firm_name"]).Trim();
                Firm.FirmGSTIN = Convert.ToString(firmsTable.Rows[0]["firm_gstin"]).Trim();
                Firm.FirmStateCode = Convert.ToString(firmsTable.Rows[0]["firm_state_code"]).Trim();
                Firm.FirmYear = Convert.ToString(firmsTable.Rows[0]["firm_year"]).Trim();
                Firm.FirmCode = firmCode;
                // The series values are kept as read, without the Trim applied to name, GSTIN,
                // state code and year.
                Firm.SaleSeries = Convert.ToString(firmsTable.Rows[0]["sale_series"]);
                Firm.PurchaseSeries = Convert.ToString(firmsTable.Rows[0]["purchase_series"]);

                // Labels are filled only after the row is read. If reading fails, the designer's
                // placeholder texts remain.
                label_firmName.Text = Firm.FirmName;
                label_firmYear.Text = Firm.FirmYear;
                label_firmGSTIN.Text = "GSTIN: " + Firm.FirmGSTIN;

                DataTable stateNamesTable = new DataTable();
                // Looks up the state code to build the place-of-supply text. When no row comes
                // back, FirmStateName and FirmPOS keep their previous values.
                stateNamesTable = ((new DataSetRetailTableAdapters.StateNamesTableAdapter()).GetDataBy_StateCode(Firm.FirmStateCode.Trim()));
                if (stateNamesTable != null && stateNamesTable.Rows.Count > 0)
                {
                    Firm.FirmStateName = Convert.ToString(stateNamesTable.Rows[0]["state_name"]).Trim();
                    // Joins code and name with a hyphen; for example, code C and name N give
                    // "C-N".
                    Firm.FirmPOS = Firm.FirmStateCode + "-" + Firm.FirmStateName;
                }
            }
            catch (Exception ex)
            {
                // Recognised by the quoted provider name inside the exception message. In that
                // case the installer package in the working directory is started instead of
                // showing the error.
                if(ex.Message.Contains("'VFPOLEDB.1'"))
                    Process.Start("VFPOLEDBSetup.msi");
                else
                    MessageBox.Show(ex.ToString());
                // Reached after every failure handled above, whichever branch was taken.
                this.Close();
            }
        }
        #endregion Constructors

        #region UI Events
        // http://stackoverflow.com/questions/468424/usercontrol-resizes-imagelist-images
        private void ALTAVEXReportingHomeUI_Shown(object sender, EventArgs e)
        {
            // Loads the custom report table on a pool thread so the window appears without
            // waiting. The tree itself is edited later through BeginInvoke inside
            // GetCustomReportNodes.
            Task.Factory.StartNew(() =>
            {
                GetCustomReportNodes();
            });
            try
            {
                // Index 5 is the "GST Returns" branch in the designer's top-level order: Custom
                // Report, Sale, Purchase, Cr/Dr Note, Company, GST Returns. The empty catch
                // ignores a tree with fewer top-level nodes.
                treeView1.Nodes[5].Expand();
            }
            catch { }
        }

        /// <summary>
        /// Single entry point for activating a tree node; the double-click handler also calls it
        /// with a synthetic Return. The selected node's Tag is read before the key is checked, so
        /// any key pressed with no node selected throws NullReferenceException, which is shown in a
        /// message box. Keys other than Return do nothing further.
        /// </summary>
        private void treeView1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Stays null for leaves with no parameter case below, which is how the end of the
                // method picks the report viewer instead.
                ReportParameters toProcess = null;
                // Nodes without a Tag, such as the custom report names added at runtime and most
                // branch headers, give an empty string here, because Convert.ToString of null
                // returns "".
                _reportName = Convert.ToString(treeView1.SelectedNode.Tag);
                // http://stackoverflow.com/questions/23500647/how-can-i-create-a-treenode-click-event-without-user-clicking-directly-on-it

                if (e.KeyCode == Keys.Return)
                {
                    // Custom report children carry no Tag, so they are recognised by their
                    // parent's text, compared case-insensitively. The Configure node is excluded
                    // by its Tag.
                    if (treeView1.SelectedNode.Parent != null &&
                        treeView1.SelectedNode.Parent.Text.ToUpper() == "CUSTOM REPORT" &&
                        _reportName != "Custom_Report_Configure")
                    {
                        DataRow reportData = null;
                        // The name to look up is the displayed text, which UppercaseFirst produced
                        // from the stored rep_name.
                        _reportName = treeView1.SelectedNode.Text;

                        // Single quotes are doubled so a name with an apostrophe still forms a
                        // valid filter literal; A'B becomes 'A''B'. If no row matches, or the
                        // table has not loaded yet, the expression throws and the outer catch
                        // shows the exception.
                        reportData = _customReportsDataTable.Select("rep_name='" + _reportName.ToUpper().Replace("'", "''") + "'")[0];
                        toProcess = new ReportParameters();
                        // The first three parameters are fixed for every custom report. The last
                        // three come from the row's rep_fil1 to rep_fil3 columns, and unrecognised
                        // names become NONE.
                        toProcess.Parameter0 = ReportParameterType.REG_UNREG;
                        toProcess.Parameter1 = ReportParameterType.STATE_CENTRAL;
                        toProcess.Parameter2 = ReportParameterType.CASH_CREDIT;
                        toProcess.Parameter3 = GetFilterType(Convert.ToString(reportData["rep_fil1"]).Trim());
                        toProcess.Parameter4 = GetFilterType(Convert.ToString(reportData["rep_fil2"]).Trim());
                        toProcess.Parameter5 = GetFilterType(Convert.ToString(reportData["rep_fil3"]).Trim());
                        // The row itself is passed so the dialog has the report's stored
                        // definition. The return that follows keeps the later branches from
                        // running.
                        UserInputUI ui = new UserInputUI("CUSTOM", toProcess, reportData);
                        ui.ShowDialog();
                        ui.Dispose();
                        return;
                    }

                    else if (_reportName == "GSTR3B_Excel_Tool" ||
                        _reportName == "GSTR1_Excel_Tool" ||
                        _reportName == "GSTR1_Excel_Tool_V2" ||
                        _reportName == "GSTR2_Excel_Tool" ||
                        _reportName == "GSTR4_Excel_Tool" ||
                        _reportName == "GSTR9A_Excel_Tool" ||
                        _reportName == "GSTR9C_Excel_Tool" ||
                        _reportName == "GSTR1_Excel_Tool_IFF" ||
                        _reportName == "PURCHASE_REGISTER")
                    {
                        // These tags need only a period. The dialog's UserInputEntered event is
                        // handled by SelectMonthYearUI_ParametersEntered, which relies on
                        // _reportName still holding this tag. The "Excel (Offline Tool)" entries
                        // share tags with the GST Returns entries, so both routes reach the same
                        // export.
                        SelectPeriodUI ui = new SelectPeriodUI();
                        ui.UserInputEntered += SelectMonthYearUI_ParametersEntered;
                        ui.ShowDialog();
                        ui.Dispose();
                    }
                    else if (_reportName == "GSTR9_Excel_Tool")
                    {
                        // GSTR-9 has its own period dialog but uses the same event handler.
                        SelectPeriodGSTR9UI ui = new SelectPeriodGSTR9UI();
                        ui.UserInputEntered += SelectMonthYearUI_ParametersEntered;
                        ui.ShowDialog();
                        ui.Dispose();
                    }
                    else if (_reportName == "Email")
                    {
                        // Email and GSTR-2 matching are separate executables started as new
                        // processes. Process.Start does not wait for them to finish.
                        StartEmailApp();
                    }
                    else if (_reportName == "MatchGSTR2")
                    {
                        StartGSTR2MatchApp();
                    }
                    else if (treeView1.SelectedNode.Nodes.Count == 0)
                    {
                        switch (_reportName)
                        {
                            case "Custom_Report_Configure":
                                // Receives the shared custom report table. Its
                                // CustomReportConfigured event triggers a background reload of the
                                // tree's custom report list.
                                CustomReportConfigureUI configureUI = new CustomReportConfigureUI(_customReportsDataTable);
                                configureUI.CustomReportConfigured += CustomReportConfigureUI_CustomReportConfigured;
                                configureUI.ShowDialog();
                                configureUI.Dispose();
                                return;
                            // The three sale reports share one parameter set, with customer, GST
                            // rate and sale series as the last three. Purchase reports put
                            // supplier and purchase series in the same places. Company sale
                            // statements use company and customer, followed by sale series or
                            // items.
                            case "Sale_TaxWise_InvoiceWise_All":
                                toProcess = new ReportParameters();
                                toProcess.Parameter0 = ReportParameterType.REG_UNREG;
                                toProcess.Parameter1 = ReportParameterType.STATE_CENTRAL;
                                toProcess.Parameter2 = ReportParameterType.CASH_CREDIT;
                                toProcess.Parameter3 = ReportParameterType.CUSTOMER;
                                toProcess.Parameter4 = ReportParameterType.GST_RATE;
                                toProcess.Parameter5 = ReportParameterType.SALE_SERIES;
                                break;
                            case "Sale_TaxWise_DayWise_All":
                                toProcess = new ReportParameters();
                                toProcess.Parameter0 = ReportParameterType.REG_UNREG;
                                toProcess.Parameter1 = ReportParameterType.STATE_CENTRAL;
                                toProcess.Parameter2 = ReportParameterType.CASH_CREDIT;
                                toProcess.Parameter3 = ReportParameterType.CUSTOMER;
                                toProcess.Parameter4 = ReportParameterType.GST_RATE;
                                toProcess.Parameter5 = ReportParameterType.SALE_SERIES;
                                break;
                            case "Sale_TaxWise_CustomerWise_All":
                                toProcess = new ReportParameters();
                                toProcess.Parameter0 = ReportParameterType.REG_UNREG;
                                toProcess.Parameter1 = ReportParameterType.STATE_CENTRAL;
                                toProcess.Parameter2 = ReportParameterType.CASH_CREDIT;
                                toProcess.Parameter3 = ReportParameterType.CUSTOMER;
                                toProcess.Parameter4 = ReportParameterType.GST_RATE;
                                toProcess.Parameter5 = ReportParameterType.SALE_SERIES;
                                break;

                            case "Purchase_TaxWise_InvoiceWise_All":
                                toProcess = new ReportParameters();
                                toProcess.Parameter0 = ReportParameterType.REG_UNREG;
                                toProcess.Parameter1 = ReportParameterType.STATE_CENTRAL;
                                toProcess.Parameter2 = ReportParameterType.CASH_CREDIT;
                                toProcess.Parameter3 = ReportParameterType.SUPPLIER;
                                toProcess.Parameter4 = ReportParameterType.GST_RATE;
                                toProcess.Parameter5 = ReportParameterType.PURCHASE_SERIES;
                                break;
                            case "Purchase_TaxWise_DayWise_All":
                                toProcess = new ReportParameters();
                                toProcess.Parameter0 = ReportParameterType.REG_UNREG;
                                toProcess.Parameter1 = ReportParameterType.STATE_CENTRAL;
                                toProcess.Parameter2 = ReportParameterType.CASH_CREDIT;
                                toProcess.Parameter3 = ReportParameterType.SUPPLIER;
                                toProcess.Parameter4 = ReportParameterType.GST_RATE;
                                toProcess.Parameter5 = ReportParameterType.PURCHASE_SERIES;
                                break;
                            case "Purchase_TaxWise_SupplierWise_All":
                                toProcess = new ReportParameters();
                                toProcess.Parameter0 = ReportParameterType.REG_UNREG;
                                toProcess.Parameter1 = ReportParameterType.STATE_CENTRAL;
                                toProcess.Parameter2 = ReportParameterType.CASH_CREDIT;
                                toProcess.Parameter3 = ReportParameterType.SUPPLIER;
                                toProcess.Parameter4 = ReportParameterType.GST_RATE;
                                toProcess.Parameter5 = ReportParameterType.PURCHASE_SERIES;
                                break;

                            case "Company_SaleStatement_All":
                                toProcess = new ReportParameters();
                                toProcess.Parameter0 = ReportParameterType.REG_UNREG;
                                toProcess.Parameter1 = ReportParameterType.STATE_CENTRAL;
                                toProcess.Parameter2 = ReportParameterType.CASH_CREDIT;
                                toProcess.Parameter3 = ReportParameterType.COMPANY;
                                toProcess.Parameter4 = ReportParameterType.CUSTOMER;
                                toProcess.Parameter5 = ReportParameterType.SALE_SERIES;
                                break;

                            case "Company_SaleStatement_ItemWise_All":
                                toProcess = new ReportParameters();
                                toProcess.Parameter0 = ReportParameterType.REG_UNREG;
                                toProcess.Parameter1 = ReportParameterType.STATE_CENTRAL;
                                toProcess.Parameter2 = ReportParameterType.CASH_CREDIT;
                                toProcess.Parameter3 = ReportParameterType.COMPANY;
                                toProcess.Parameter4 = ReportParameterType.CUSTOMER;
                                toProcess.Parameter5 = ReportParameterType.ITEMS;
                                break;

                            // GST_Summary gets only the three fixed parameters and a simpler input
                            // dialog, then returns so neither dialog below opens.
                            case "GST_Summary":
                                toProcess = new ReportParameters();
                                toProcess.Parameter0 = ReportParameterType.REG_UNREG;
                                toProcess.Parameter1 = ReportParameterType.STATE_CENTRAL;
                                toProcess.Parameter2 = ReportParameterType.CASH_CREDIT;
                                UserInputBasicUI basicInputUI = new UserInputBasicUI(_reportName, toProcess);
                                basicInputUI.ShowDialog();
                                basicInputUI.Dispose();
                                return;
                        } // case
                        // Leaves that matched a case above open the parameter dialog. Any other
                        // leaf tag, such as GSTR1_B2B, CreditNote_NoteWise or ValidateGSTIN, goes
                        // straight to the report viewer with the tag as the report name.
                        if (toProcess != null)
                        {
                            UserInputUI ui = new UserInputUI(_reportName, toProcess);
                            ui.ShowDialog();
                            ui.Dispose();
                        }
                        else
                        {
                            ReportViewerUI ui = new ReportViewerUI(_reportName);
                            ui.ShowDialog();
                            ui.Dispose();
                        }
                    }
                    else
                    {

                        // Reached by any node with children, including the sale statement branch
                        // that has a Tag of its own, so Enter expands or collapses it rather than
                        // opening a report.
                        treeView1.SelectedNode.Toggle();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception raised by the routing above is shown in full here.
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Only a double-click on the already selected leaf counts. The sender passed on is this
        /// form, which the key handler does not read.
        /// </summary>
        private void treeView1_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node == treeView1.SelectedNode &&
                treeView1.SelectedNode.Nodes.Count == 0)
            {
                // Reuses the Enter path so both gestures open reports the same way.
                treeView1_KeyDown(this, new KeyEventArgs(Keys.Return));
            }
        }

        /// <summary>
        /// Dispatches on _reportName, which the key handler set before the period dialog opened.
        /// The GSTR-1 cases differ only in the version string passed on (V1, V2 or IFF), which
        /// chooses the template and the file name. A tag with no case here does nothing.
        /// </summary>
        private void SelectMonthYearUI_ParametersEntered(object sender, UserInputEventArgs e)
        {
            switch (_reportName)
            {
                case "GSTR1_Excel_Tool":
                    ExportGSTR1Excel(e, "V1");
                    break;
                case "GSTR1_Excel_Tool_V2":
                    ExportGSTR1Excel(e, "V2");
                    break;
                case "GSTR1_Excel_Tool_IFF":
                    ExportGSTR1Excel(e, "IFF");
                    break;
                case "GSTR2_Excel_Tool":
                    ExportGSTR2Excel(e);
                    break;
                case "GSTR4_Excel_Tool":
                    ExportGSTR4AnnualExcel(e);
                    break;
                case "GSTR3B_Excel_Tool":
                    ExportGSTR3BExcel(e);
                    break;
                case "GSTR9_Excel_Tool":
                    ExportGSTR9Excel(e);
                    break;
                case "GSTR9A_Excel_Tool":
                    ExportGSTR9AExcel(e);
                    break;
                case "GSTR9C_Excel_Tool":
                    ExportGSTR9CExcel(e);
                    break;
                case "PURCHASE_REGISTER":
                    ExportPurchaseRegisterExcel(e);
                    break;
            }
        }
        #endregion UI Events

        #region Private Methods
        /// <summary>
        /// Runs on a pool thread: the database read and the sort happen there, and only the tree
        /// edits are sent to the UI thread. It is called after the form is shown and again after
        /// each configuration change.
        /// </summary>
        private void GetCustomReportNodes()
        {
            try
            {
                PriroTro.DataSetRetailTableAdapters.CustomReportTableAdapter ctAdap = new PriroTro.DataSetRetailTableAdapters.CustomReportTableAdapter();
                DataSetRetail.CustomReportDataTable ctTable = new DataSetRetail.CustomReportDataTable();
                ctAdap.Fill(ctTable);
                // Published before the tree is rebuilt, so a custom report opened in between is
                // looked up in the new table.
                _customReportsDataTable = ctTable;
                List<string> customReportNames = new List<string>();
                foreach(DataRow row in ctTable.Rows)
                    customReportNames.Add(Convert.ToString(row["rep_name"]));
                // Sorted on the stored names, before they are lower-cased and re-capitalised for
                // display.
                customReportNames.Sort();

                TreeNode customReportNode = treeView1.Nodes[0];

                // BeginInvoke queues the delegate on the UI thread without waiting, so this method
                // returns before the tree changes.
                this.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        int len = customReportNode.Nodes.Count;
                        // Removes every child except Configure. i advances only when a node is
                        // kept, because a removal shifts the next node into slot i. With children
                        // Configure, A, B: i=0 is kept; at i=1, A is removed (len 2); B moves to 1
                        // and is removed (len 1); the loop ends.
                        for (int i = 0; i < len; )
                        {
                            if (customReportNode.Nodes[i].Text != "Configure")
                            {
                                customReportNode.Nodes.Remove(customReportNode.Nodes[i]);
                                len--;
                            }
                            else
                                i++;
                        }
                        foreach (string item in customReportNames)
                        {
                            // Added by text only, with no Tag, which is why the key handler
                            // identifies custom reports by their parent's text.
                            customReportNode.Nodes.Add(UppercaseFirst(item.ToLower().Trim()));
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors while editing the tree are caught here on the UI thread. Errors
                        // from the read above go to the outer handler instead.
                        MessageBox.Show(ex.ToString());
                    }
                }));
            }
            catch (Exception ex)
            {
                // A missing custom report table file gets a short warning instead of the full
                // exception text. The match is case-insensitive because the message is upper-cased
                // first.
                if (ex.Message.ToUpper().Contains("FILE 'FAMS0113.DBF' DOES NOT EXIST"))
                    MessageBox.Show("Custom Report File Missing: FAMS0113.DBF", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else
                    MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Reloads the list on a pool thread, as on first show, after the configure dialog reports
        /// a change.
        /// </summary>
        private void CustomReportConfigureUI_CustomReportConfigured(object sender, EventArgs e)
        {
            Task.Factory.StartNew(() =>
            {
                GetCustomReportNodes();
            });
        }

        /// <summary>
        /// Maps a stored filter name to the enum by exact, case-sensitive comparison with each
        /// member's name. "GST_RATE" gives GST_RATE, while "gst_rate", an empty string or an
        /// unknown name gives NONE.
        /// </summary>
        private ReportParameterType GetFilterType(string filterName)
        {
            if (filterName == ReportParameterType.COMPANY.ToString())
                return ReportParameterType.COMPANY;
            else if (filterName == ReportParameterType.CUSTOMER.ToString())
                return ReportParameterType.CUSTOMER;
            else if (filterName == ReportParameterType.GST_RATE.ToString())
                return ReportParameterType.GST_RATE;
            else if (filterName == ReportParameterType.HSN.ToString())
                return ReportParameterType.HSN;
            else if (filterName == ReportParameterType.ITEMS.ToString())
                return ReportParameterType.ITEMS;
            else if (filterName == ReportParameterType.PURCHASE_SERIES.ToString())
                return ReportParameterType.PURCHASE_SERIES;
            else if (filterName == ReportParameterType.SALE_SERIES.ToString())
                return ReportParameterType.SALE_SERIES;
            else if (filterName == ReportParameterType.SUPPLIER.ToString())
                return ReportParameterType.SUPPLIER;
            else if (filterName == ReportParameterType.DOCTOR.ToString())
                return ReportParameterType.DOCTOR;
            else
                return ReportParameterType.NONE;
        }
        
        /// <summary>
        /// Formats custom report names for display. It lower-cases the text, forces the substrings
        /// hsn and gst to upper case wherever they occur, then capitalises the first character and
        /// every character after a space. "hsn wise sale" becomes "HSN Wise Sale"; "monthly gst"
        /// becomes "Monthly GST".
        /// </summary>
        private string UppercaseFirst(string inputString)
        {
            try
            {
                // Null and empty input return an empty string, which also keeps chars[0] below
                // from indexing an empty array.
                if (string.IsNullOrEmpty(inputString))
                {
                    return string.Empty;
                }
                inputString = inputString.ToLower();
                // Replaces inside words too, so "gstin" becomes "GSTin".
                inputString = inputString.Replace("hsn", "HSN");
                inputString = inputString.Replace("gst", "GST");
                char[] chars = inputString.ToCharArray();
                chars[0] = char.ToUpper(chars[0]);
                // The loop bound is the trimmed length, never more than the array length, so
                // chars[i] stays in range. The caller already trims, so normally the two lengths
                // match.
                int length = inputString.Trim().Count();
                for (int i = 1; i < length; i++)
                {
                    if (chars[i - 1] == ' ') chars[i] = char.ToUpper(chars[i]);
                }
                return new string(chars);
            }
            catch
            {
                // On an exception, the partly processed string is returned: already lower-cased,
                // and with hsn and gst replaced if that step was reached.
                return inputString;
            }
        }

        /// <summary>
        /// Starts the mail executable from the main folder with the argument "1". A missing file or
        /// a launch failure is shown as a message.
        /// </summary>
        private void StartEmailApp()
        {
            try
            {
                ProcessStartInfo psi = new ProcessStartInfo(ConnectionInfo.MainFolderPath + "\\ALTAVEXMail.exe");
                psi.WindowStyle = ProcessWindowStyle.Normal;
                psi.Arguments = "1";
                Process.Start(psi);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// The executable is named without a folder, so Process.Start resolves it rather than the
        /// main folder path. The firm code is its only argument.
        /// </summary>
        private void StartGSTR2MatchApp()
        {
            try
            {
                ProcessStartInfo psi = new ProcessStartInfo("PKSGSTMatch.exe");
                psi.WindowStyle = ProcessWindowStyle.Normal;
                psi.Arguments = Firm.FirmCode;
                Process.Start(psi);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Asks for JSON or Excel, adjusts the period for IFF, asks for the target path, and opens
        /// the GSTR-1 export window with path, period and version. Cancelling the file-type dialog
        /// or the save dialog ends the method without exporting.
        /// </summary>
        private void ExportGSTR1Excel(UserInputEventArgs e, string version)
        {
            try
            {
                // Cleared first so that only a choice made in this dialog, delivered through
                // SelectFileTypeUI_ExportFileTypeSelected, counts.
                _gstrExportFileType = "";
                SelectFileTypeUI ui = new SelectFileTypeUI();
                ui.FileTypeSelected += SelectFileTypeUI_ExportFileTypeSelected;
                ui.ShowDialog();

                if (String.IsNullOrWhiteSpace(_gstrExportFileType))
                    return;

                string saveFileName = String.Empty;
                SaveFileDialog saveDialog = new SaveFileDialog();
                saveDialog.CheckPathExists = true;
                saveDialog.FilterIndex = 1;
                saveDialog.RestoreDirectory = true;
                // Save dialogs start on the desktop. RestoreDirectory puts the process's current
                // directory back afterwards, so the relative template paths below still point at
                // the working directory.
                saveDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

                if (version == "IFF")
                {
                    Period period = null;
                    // For IFF the period is rebuilt from ToDate. A ToDate in month 3, 6, 9 or 12
                    // starts the period on the 1st of the month two earlier (month 6 gives month
                    // 4). Any other month starts on the 1st of ToDate's own month (month 5 gives
                    // month 5). Month minus 2 is never below 1, since only months divisible by 3
                    // take this path.
                    if (e.UserInputParameters.Period.ToDate.Month % 3 == 0)
                    {
                        DateTime fromDate = new DateTime(e.UserInputParameters.Period.ToDate.Year, e.UserInputParameters.Period.ToDate.Month - 2, 1);
                        period = new Period(fromDate, e.UserInputParameters.Period.ToDate);
                    }
                    else
                    {
                        DateTime fromDate = new DateTime(e.UserInputParameters.Period.ToDate.Year, e.UserInputParameters.Period.ToDate.Month, 1);
                        period = new Period(fromDate, e.UserInputParameters.Period.ToDate);
                    }
                    // Replaces the period on the event arguments object, so the file name below
                    // and the export window both see the adjusted dates.
                    e.UserInputParameters.Period = period;
                }

                // JSON writes to the chosen file with no template copy. Any other non-blank type
                // takes the Excel path.
                if (_gstrExportFileType == "JSON")
                {
                    saveDialog.Title = "Save GSTR-1 JSON";
                    saveDialog.DefaultExt = "json";
                    saveDialog.Filter = "JSON Files|*.json";
                    // The name is GSTR1 (with _IFF for IFF), then the from and to dates as
                    // two-digit day, month and year joined by "-", then "_R1", then "_GSTIN_" when
                    // a GSTIN is set. A period from day 1 of month 4 to day 30 of month 6 gives
                    // 0104yy-3006yy.
                    if(version == "IFF")
                        saveDialog.FileName = "GSTR1_IFF_" + e.UserInputParameters.Period.FromDate.ToString("ddMMyy") +
                     "-" +
                     e.UserInputParameters.Period.ToDate.ToString("ddMMyy") +
                     "_R1" +
                     (String.IsNullOrWhiteSpace(Firm.FirmGSTIN) ? "" : "_" + Firm.FirmGSTIN + "_");
                    else
                        saveDialog.FileName = "GSTR1_" + e.UserInputParameters.Period.FromDate.ToString("ddMMyy") +
                        "-" +
                        e.UserInputParameters.Period.ToDate.ToString("ddMMyy") +
                        "_R1" +
                        (String.IsNullOrWhiteSpace(Firm.FirmGSTIN) ? "" : "_" + Firm.FirmGSTIN + "_");

                    if (saveDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        saveFileName = saveDialog.FileName;
                    }

                    // Empty when the save dialog was cancelled, so no export window opens.
                    if (!String.IsNullOrWhiteSpace(saveFileName))
                    {
                        // The JSON form of the constructor also receives the file type.
                        GSTR1ExcelExportUI gstr1ExcelExportUI = new GSTR1ExcelExportUI(_gstrExportFileType, saveFileName, e.UserInputParameters, version);
                        gstr1ExcelExportUI.ShowDialog();
                    }
                }
                else
                {
                    saveDialog.Title = "Save GSTR-1 Excel";
                    saveDialog.DefaultExt = "xlsx";
                    saveDialog.Filter = "Excel Files|*.xls*";
                    if (version == "IFF")
                        saveDialog.FileName = "GSTR1_IFF_" + e.UserInputParameters.Period.FromDate.ToString("dd-MMM") +
                     "_" +
                     e.UserInputParameters.Period.ToDate.ToString("dd-MMM") +
                     (String.IsNullOrWhiteSpace(Firm.FirmGSTIN) ? "" : "_" + Firm.FirmGSTIN);
                    else
                        saveDialog.FileName = "GSTR1_" + e.UserInputParameters.Period.FromDate.ToString("dd-MMM") +
                     "_" +
                     e.UserInputParameters.Period.ToDate.ToString("dd-MMM") +
                     (String.IsNullOrWhiteSpace(Firm.FirmGSTIN) ? "" : "_" + Firm.FirmGSTIN);

                    // The template is copied only on OK, and the path is recorded only after the
                    // copy succeeds. A failed copy jumps to the catch before the export window
                    // opens.
                    if (saveDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // V2 and IFF both copy the R1.xlsx template, and V1 copies GSTR1.xlsx. The
                        // copy overwrites an existing file, and the relative names resolve against
                        // the working directory.
                        if (version == "V2")
                            File.Copy("R1.xlsx", saveDialog.FileName, true);
                        else if (version == "IFF")
                            File.Copy("R1.xlsx", saveDialog.FileName, true);
                        else
                            File.Copy("GSTR1.xlsx", saveDialog.FileName, true);
                        saveFileName = saveDialog.FileName;
                    }

                    if (!String.IsNullOrWhiteSpace(saveFileName))
                    {
                        GSTR1ExcelExportUI gstr1ExcelExportUI = new GSTR1ExcelExportUI(saveFileName, e.UserInputParameters, version);
                        gstr1ExcelExportUI.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are recognised by substrings of the exception text. A locked target or
                // template gives the "already open" hint, a missing R1 template gives the
                // file-missing hint, and anything else shows the full exception.
                if (Convert.ToString(ex).Contains("The process cannot access the file") && Convert.ToString(ex).Contains(".xls"))
                    MessageBox.Show("Excel file already open. Close the file and try again.", "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                else if (Convert.ToString(ex).Contains("Could not find file") && Convert.ToString(ex).Contains("R1.xls"))
                    MessageBox.Show("File Missing: R1.xlsx", "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                else
                    MessageBox.Show(ex.ToString());
            }
        }
        /// <summary>
        /// Follows the same save, copy and export sequence as the Excel form of GSTR-1, without a
        /// file-type question: GSTR2.xlsx is copied to the chosen path, which is then passed with
        /// the period to the export window.
        /// </summary>
        private void ExportGSTR2Excel(UserInputEventArgs e)
        {
            try
            {
                string saveFileName = String.Empty;
                SaveFileDialog saveDialog = new SaveFileDialog();
                saveDialog.Title = "Save GSTR-2 Excel";
                saveDialog.CheckPathExists = true;
                saveDialog.DefaultExt = "xlsx";
                saveDialog.Filter = "Excel Files|*.xls*";
                saveDialog.FilterIndex = 1;
                saveDialog.RestoreDirectory = true;
                saveDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                saveDialog.FileName = "GSTR2_" +
                    e.UserInputParameters.Period.FromDate.ToString("dd-MMM") +
                    "_" +
                    e.UserInputParameters.Period.ToDate.ToString("dd-MMM") +
                    (String.IsNullOrWhiteSpace(Firm.FirmGSTIN) ? "" : "_" + Firm.FirmGSTIN);

                if (saveDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Overwrites an existing file of the same name. If that file is open
                    // elsewhere, the copy throws and the catch shows the "already open" hint.
                    File.Copy("GSTR2.xlsx", saveDialog.FileName, true);
                    saveFileName = saveDialog.FileName;
                }

                if (!String.IsNullOrWhiteSpace(saveFileName))
                {
                    GSTR2ExcelExportUI gstr2ExcelExportUI = new GSTR2ExcelExportUI(saveFileName, e.UserInputParameters);
                    gstr2ExcelExportUI.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                // Uses the same substring checks as GSTR-1, here keyed on .xlsx and the GSTR2.xlsx
                // name.
                if (Convert.ToString(ex).Contains("The process cannot access the file") && Convert.ToString(ex).Contains(".xlsx"))
                    MessageBox.Show("Excel file already open. Close the file and try again.", "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                else if (Convert.ToString(ex).Contains("Could not find file") && Convert.ToString(ex).Contains("GSTR2.xlsx"))
                    MessageBox.Show("File Missing: GSTR2.xlsx", "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                else
                    MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Works like GSTR-2 but uses the macro-enabled GSTR3B.xlsm template, with xlsm as the
        /// default extension.
        /// </summary>
        private void ExportGSTR3BExcel(UserInputEventArgs e)
        {
            try
            {
                string saveFileName = String.Empty;
                SaveFileDialog saveDialog = new SaveFileDialog();
                saveDialog.Title = "Save GSTR-3B Excel";
                saveDialog.CheckPathExists = true;
                saveDialog.DefaultExt = "xlsm";
                saveDialog.Filter = "Excel Files|*.xls*";
                saveDialog.FilterIndex = 1;
                saveDialog.RestoreDirectory = true;
                saveDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                // "dd-MMM" gives a two-digit day and an abbreviated month, e.g. day 1 of April as
                // "01-Apr". The name then reads GSTR3B_01-Apr_30-Jun, plus "_GSTIN" when one is
                // set.
                saveDialog.FileName = "GSTR3B_" +e.UserInputParameters.Period.FromDate.ToString("dd-MMM") +
                    "_" +
                    e.UserInputParameters.Period.ToDate.ToString("dd-MMM") +
                    (String.IsNullOrWhiteSpace(Firm.FirmGSTIN) ? "" : "_" + Firm.FirmGSTIN);

                if (saveDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    File.Copy("GSTR3B.xlsm", saveDialog.FileName, true);
                    saveFileName = saveDialog.FileName;
                }

                if (!String.IsNullOrWhiteSpace(saveFileName))
                {
                    GSTR3BExcelExportUI gstr3bExcelExportUI = new GSTR3BExcelExportUI(saveFileName, e.UserInputParameters);
                    gstr3bExcelExportUI.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                if (Convert.ToString(ex).Contains("The process cannot access the file") && Convert.ToString(ex).Contains(".xlsm"))
                    MessageBox.Show("Excel file already open. Close the file and try again.", "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                else if (Convert.ToString(ex).Contains("Could not find file") && Convert.ToString(ex).Contains("GSTR3B.xlsm"))
                    MessageBox.Show("File Missing: GSTR3B.xlsm", "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                else
                    MessageBox.Show(ex.ToString());
            }
        }
        /// <summary>
        /// The file type is fixed here rather than asked for, so this export copies the GSTR4.xls
        /// template and opens the Excel form of the export window.
        /// </summary>
        private void ExportGSTR4AnnualExcel(UserInputEventArgs e)
        {
            try
            {
                // Overwrites the shared field. GSTR-1 clears it before its own question, so this
                // value does not carry over there.
                _gstrExportFileType = "EXCEL";

                if (String.IsNullOrWhiteSpace(_gstrExportFileType))
                    return;

                string saveFileName = String.Empty;
                SaveFileDialog saveDialog = new SaveFileDialog();
                saveDialog.CheckPathExists = true;
                saveDialog.FilterIndex = 1;
                saveDialog.RestoreDirectory = true;
                saveDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                // The name is set here and again in the chosen branch, with the same pattern.
                saveDialog.FileName = "GSTR4_" +
                        e.UserInputParameters.Period.FromDate.ToString("dd-MMM") +
                        "_" +
                        e.UserInputParameters.Period.ToDate.ToString("dd-MMM") +
                        (String.IsNullOrWhiteSpace(Firm.FirmGSTIN) ? "" : "_" + Firm.FirmGSTIN);


                if (_gstrExportFileType == "JSON")
                {
                    saveDialog.Title = "Save GSTR-4 JSON";
                    saveDialog.DefaultExt = "json";
                    saveDialog.Filter = "JSON Files|*.json";
                    saveDialog.FileName = "GSTR4_" +
                        e.UserInputParameters.Period.FromDate.ToString("dd-MMM") +
                        "_" +
                        e.UserInputParameters.Period.ToDate.ToString("dd-MMM") +
                        (String.IsNullOrWhiteSpace(Firm.FirmGSTIN) ? "" : "_" + Firm.FirmGSTIN);
                    if (saveDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        saveFileName = saveDialog.FileName;
                    }

                    if (!String.IsNullOrWhiteSpace(saveFileName))
                    {
                        GSTR4AnnualExcelExportUI gstr4AnnualExcelExportUI = new GSTR4AnnualExcelExportUI(_gstrExportFileType, saveFileName, e.UserInputParameters);
                        gstr4AnnualExcelExportUI.ShowDialog();
                    }
                }
                else
                {
                    saveDialog.Title = "Save GSTR-4 Excel";
                    saveDialog.DefaultExt = "xls";
                    saveDialog.Filter = "Excel Files|*.xls*";
                    saveDialog.FileName = "GSTR4_" +
                        e.UserInputParameters.Period.FromDate.ToString("dd-MMM") +
                        "_" +
                        e.UserInputParameters.Period.ToDate.ToString("dd-MMM") +
                        (String.IsNullOrWhiteSpace(Firm.FirmGSTIN) ? "" : "_" + Firm.FirmGSTIN);

                    if (saveDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // The template is in the older .xls format, unlike the xlsx and xlsm
                        // templates of the other exports.
                        File.Copy("GSTR4.xls", saveDialog.FileName, true);
                        saveFileName = saveDialog.FileName;
                    }

                    if (!String.IsNullOrWhiteSpace(saveFileName))
                    {
                        // The Excel form of the constructor, without the file-type argument.
                        GSTR4AnnualExcelExportUI gstr4AnnualExcelExportUI = new GSTR4AnnualExcelExportUI(saveFileName, e.UserInputParameters);
                        gstr4AnnualExcelExportUI.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                if (Convert.ToString(ex).Contains("The process cannot access the file") && Convert.ToString(ex).Contains(".xls"))
                    MessageBox.Show("Excel file already open. Close the file and try again.", "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                else if (Convert.ToString(ex).Contains("Could not find file") && Convert.ToString(ex).Contains("GSTR4.xls"))
                    MessageBox.Show("File Missing: GSTR4.xls", "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                else
                    MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Annual export using the GSTR9.xlsm template, with a period from the GSTR-9 period
        /// dialog. The file name includes a two-digit year through "dd-MMM-yy", e.g. "01-Apr-yy".
        /// </summary>
        private void ExportGSTR9Excel(UserInputEventArgs e)
        {
            try
            {
                string saveFileName = String.Empty;
                SaveFileDialog saveDialog = new SaveFileDialog();
                saveDialog.Title = "Save GSTR-9 Excel";
                saveDialog.CheckPathExists = true;
                saveDialog.DefaultExt = "xlsm";
                // The GSTR-9 family's filter lists only .xlsm, matching the macro-enabled
                // templates they copy.
                saveDialog.Filter = "Excel Files|*.xlsm";
                saveDialog.FilterIndex = 1;
                saveDialog.RestoreDirectory = true;
                saveDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                saveDialog.FileName = "GSTR9_" +
                    e.UserInputParameters.Period.FromDate.ToString("dd-MMM-yy") +
                    "_" +
                    e.UserInputParameters.Period.ToDate.ToString("dd-MMM-yy") +
                    (String.IsNullOrWhiteSpace(Firm.FirmGSTIN) ? "" : "_" + Firm.FirmGSTIN);

                if (saveDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    File.Copy("GSTR9.xlsm", saveDialog.FileName, true);
                    saveFileName = saveDialog.FileName;
                }

                if (!String.IsNullOrWhiteSpace(saveFileName))
                {
                    GSTR9ExcelExportUI gstr9ExcelExportUI = new GSTR9ExcelExportUI(saveFileName, e.UserInputParameters);
                    gstr9ExcelExportUI.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                // The missing-template test uses the substring R9.xlsm, which the copied name
                // GSTR9.xlsm contains.
                if (Convert.ToString(ex).Contains("The process cannot access the file") && Convert.ToString(ex).Contains(".xlsm"))
                    MessageBox.Show("Excel file already open. Close the file and try again.", "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                else if (Convert.ToString(ex).Contains("Could not find file") && Convert.ToString(ex).Contains("R9.xlsm"))
                    MessageBox.Show("File Missing: GSTR9.xlsx", "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                else
                    MessageBox.Show(ex.ToString());
            }
        }
        /// <summary>
        /// Same sequence as GSTR-9, with the GSTR9A.xlsm template and its own export window.
        /// </summary>
        private void ExportGSTR9AExcel(UserInputEventArgs e)
        {
            try
            {
                string saveFileName = String.Empty;
                SaveFileDialog saveDialog = new SaveFileDialog();
                saveDialog.Title = "Save GSTR-9A Excel";
                saveDialog.CheckPathExists = true;
                saveDialog.DefaultExt = "xlsm";
                saveDialog.Filter = "Excel Files|*.xlsm";
                saveDialog.FilterIndex = 1;
                saveDialog.RestoreDirectory = true;
                saveDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                saveDialog.FileName = "GSTR9A_" +
                    e.UserInputParameters.Period.FromDate.ToString("dd-MMM-yy") +
                    "_" +
                    e.UserInputParameters.Period.ToDate.ToString("dd-MMM-yy") +
                    (String.IsNullOrWhiteSpace(Firm.FirmGSTIN) ? "" : "_" + Firm.FirmGSTIN);

                if (saveDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    File.Copy("GSTR9A.xlsm", saveDialog.FileName, true);
                    saveFileName = saveDialog.FileName;
                }

                if (!String.IsNullOrWhiteSpace(saveFileName))
                {
                    GSTR9AExcelExportUI gstr9AExcelExportUI = new GSTR9AExcelExportUI(saveFileName, e.UserInputParameters);
                    gstr9AExcelExportUI.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                if (Convert.ToString(ex).Contains("The process cannot access the file") && Convert.ToString(ex).Contains(".xlsm"))
                    MessageBox.Show("Excel file already open. Close the file and try again.", "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                else if (Convert.ToString(ex).Contains("Could not find file") && Convert.ToString(ex).Contains("R9A.xlsm"))
                    MessageBox.Show("File Missing: GSTR9A.xlsm", "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                else
                    MessageBox.Show(ex.ToString());
            }
        }
        /// <summary>
        /// Same sequence as GSTR-9, with the GSTR9C.xlsm template and its own export window.
        /// </summary>
        private void ExportGSTR9CExcel(UserInputEventArgs e)
        {
            try
            {
                string saveFileName = String.Empty;
                SaveFileDialog saveDialog = new SaveFileDialog();
                saveDialog.Title = "Save GSTR-9C Excel";
                saveDialog.CheckPathExists = true;
                saveDialog.DefaultExt = "xlsm";
                saveDialog.Filter = "Excel Files|*.xlsm";
                saveDialog.FilterIndex = 1;
                saveDialog.RestoreDirectory = true;
                saveDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                saveDialog.FileName = "GSTR9C_" +
                    e.UserInputParameters.Period.FromDate.ToString("dd-MMM-yy") +
                    "_" +
                    e.UserInputParameters.Period.ToDate.ToString("dd-MMM-yy") +
                    (String.IsNullOrWhiteSpace(Firm.FirmGSTIN) ? "" : "_" + Firm.FirmGSTIN);

                if (saveDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    File.Copy("GSTR9C.xlsm", saveDialog.FileName, true);
                    saveFileName = saveDialog.FileName;
                }

                if (!String.IsNullOrWhiteSpace(saveFileName))
                {
                    GSTR9CExcelExportUI gstr9CExcelExportUI = new GSTR9CExcelExportUI(saveFileName, e.UserInputParameters);
                    gstr9CExcelExportUI.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                if (Convert.ToString(ex).Contains("The process cannot access the file") && Convert.ToString(ex).Contains(".xlsm"))
                    MessageBox.Show("Excel file already open. Close the file and try again.", "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                else if (Convert.ToString(ex).Contains("Could not find file") && Convert.ToString(ex).Contains("R9C.xlsm"))
                    MessageBox.Show("File Missing: GSTR9C.xlsm", "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                else
                    MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Copies the PURCHASE_REGISTER.xlsx template to the chosen path and opens the purchase
        /// register export window with that path and the period. It is reached from the Purchase
        /// Register entry through the ordinary period dialog.
        /// </summary>
        private void ExportPurchaseRegisterExcel(UserInputEventArgs e)
        {
            try
            {
                _gstrExportFileType = "";

                string saveFileName = String.Empty;
                SaveFileDialog saveDialog = new SaveFileDialog();
                saveDialog.CheckPathExists = true;
                saveDialog.FilterIndex = 1;
                saveDialog.RestoreDirectory = true;
                saveDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

                saveDialog.Title = "Save Purchase Register Excel";
                saveDialog.DefaultExt = "xlsx";
                saveDialog.Filter = "Excel Files|*.xls*";
                saveDialog.FileName = "PURCHASE_REGISTER_" +
                    e.UserInputParameters.Period.FromDate.ToString("dd-MMM") +
                    "_" +
                    e.UserInputParameters.Period.ToDate.ToString("dd-MMM") +
                    (String.IsNullOrWhiteSpace(Firm.FirmGSTIN) ? "" : "_" + Firm.FirmGSTIN);

                if (saveDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The relative template name resolves against the working directory, like the
                    // other templates.
                    File.Copy("PURCHASE_REGISTER.xlsx", saveDialog.FileName, true);
                    saveFileName = saveDialog.FileName;
                }

                if (!String.IsNullOrWhiteSpace(saveFileName))
                {
                    Purchase_Register_ExportUI purchaseRegisterExportUI = new Purchase_Register_ExportUI(saveFileName, e.UserInputParameters);
                    purchaseRegisterExportUI.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                // Gives the same error hints as the other exports, keyed on .xls and the register
                // template's name.
                if (Convert.ToString(ex).Contains("The process cannot access the file") && Convert.ToString(ex).Contains(".xls"))
                    MessageBox.Show("Excel file already open. Close the file and try again.", "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                else if (Convert.ToString(ex).Contains("Could not find file") && Convert.ToString(ex).Contains("PURCHASE_REGISTER.xls"))
                    MessageBox.Show("File Missing: PURCHASE_REGISTER.xlsx", "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                else
                    MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Raised by the file-type dialog when a choice is made. It stores the choice as text for
        /// ExportGSTR1Excel, which compares it with "JSON" once ShowDialog returns.
        /// </summary>
        private void SelectFileTypeUI_ExportFileTypeSelected(object sender, ExportFileTypeEventArgs e)
        {
            _gstrExportFileType = Convert.ToString(e.ExportFileType);
        }
        #endregion Private Methods

    }
}
