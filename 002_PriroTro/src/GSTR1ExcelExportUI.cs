/*
 * Produces a GSTR-1 return for a period from the firm's sales and credit-note records, either by
 * filling an Excel workbook template through interop or by serializing an object graph to JSON
 * with Json.NET. The form only shows a wait message: its Shown handler starts one export on a
 * background task, and each export path ends by setting excelLoaded and posting Close to the UI
 * thread. Every section comes from a helper that loads a DataTable filtered by the five
 * sale-series letters in the shared series field. The version string, quarter-end months and a
 * cutoff date decide which sections and which HSN layout appear.
 */
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using PriroTro.DataSetRetailTableAdapters;
using _Excel = Microsoft.Office.Interop.Excel;

namespace PriroTro
{
    /// <summary>
    /// A small wait window whose real work runs on a thread-pool task. The exports reach the form's
    /// own members only through BeginInvoke, while message boxes raised outside those posted
    /// actions are shown directly from the worker thread with no owner window.
    /// </summary>
    public class GSTR1ExcelExportUI : Form
    {
        /// <summary>
        /// Path of the workbook template that ExportGSTR1 opens, fills and saves in place, or of
        /// the file that ExportGSTR1JSON overwrites with the JSON text.
        /// </summary>
        private string savePath = "";
        /// <summary>
        /// Compared against "V2" and "IFF": "IFF" limits the sections produced outside quarter-end
        /// months, and "V2" or "IFF" choose the plural document-issue label. Any other value,
        /// including the default "V1", takes the full, singular-label layout.
        /// </summary>
        private string _version = "V1";
        /// <summary>
        /// Holds the reporting period. GetDataTable reads its dates directly, so the HSN B2B and
        /// B2C tables follow this period rather than the dates passed to their builder methods.
        /// </summary>
        private UserInputParameters userInput;
        /// <summary>
        /// Set when the form is first shown; FormClosing lets a user close through once two minutes
        /// have passed since this moment, even if the export has not finished.
        /// </summary>
        private DateTime startDateTime;
        /// <summary>
        /// Set true by each export path before it posts Close, so that FormClosing stops cancelling
        /// the close. It is written from the worker thread and read on the UI thread.
        /// </summary>
        private bool excelLoaded = false;
        /// <summary>
        /// Either the default "EXCEL" or the value passed to the four-argument constructor; only
        /// "JSON" changes anything, both the label text and which export Shown starts.
        /// </summary>
        private string _gstr1FileType = "EXCEL";
        /// <summary>
        /// Valid HSN codes read from hsn.txt by GetHSNMasterDataTable, one per row in an "HSN"
        /// column. It stays null when the file is missing, which makes the Excel export skip HSN
        /// checking altogether.
        /// </summary>
        private DataTable _hsnMasterDataTable = null;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label2;
        private ProgressBar progressBar1;
        private Label label1;
        /// <summary>
        /// Five one-character sale-series letters passed positionally to every sale query. A slot
        /// holds a single space when unused, so each query still receives five values, and the
        /// Excel docs loop skips those blank slots.
        /// </summary>
        private string[] series = new string[] { " ", " ", " ", " ", " " };
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the Excel-export window with the template path, period and version, and loads the
        /// series letters from Firm.SaleSeries.
        /// </summary>
        public GSTR1ExcelExportUI(string saveFilePath, UserInputParameters userInputParameters, string version)
        {
            InitializeComponent();
            _version = version;
            savePath = saveFilePath;
            userInput = userInputParameters;
            // The index advances on whitespace too, so each letter keeps its position: a
            // SaleSeries of "AB C" gives A, B, blank, C, blank, and a whitespace character leaves
            // its slot at the default space.
            int i = 0;
            foreach (char x in Firm.SaleSeries.ToCharArray())
            {
                if (!string.IsNullOrWhiteSpace(Convert.ToString(x)))
                    series[i] = Convert.ToString(x);
                i++;
            }
        }

        /// <summary>
        /// Same set-up as the three-argument constructor plus the output kind; "JSON" retitles the
        /// wait label and later routes Shown to the JSON export, while any other string runs the
        /// Excel export.
        /// </summary>
        public GSTR1ExcelExportUI(string gstr1FileType, string saveFilePath, UserInputParameters userInputParameters,string version)
        {
            InitializeComponent();
            _version = version;
            savePath = saveFilePath;
            userInput = userInputParameters;
            _gstr1FileType = gstr1FileType;
            // Only the title changes for JSON; the designer's "Preparing GSTR-1 Excel" text stays
            // for every other kind.
            if (gstr1FileType == "JSON")
                label1.Text = "Preparing GSTR-1 JSON";
            int i = 0;
            foreach (char x in Firm.SaleSeries.ToCharArray())
            {
                if (!string.IsNullOrWhiteSpace(Convert.ToString(x)))
                    series[i] = Convert.ToString(x);
                i++;
            }
        }

        /// <summary>
        /// Records the start time used by FormClosing and hands the chosen export to a thread-pool
        /// task without waiting, so the marquee keeps animating and the UI stays responsive.
        /// </summary>
        private void GSTR1ExcelExportUI_Shown(object sender, EventArgs e)
        {
            try
            {
                startDateTime = DateTime.Now;
                // The catch below only sees errors raised while starting the task; errors inside
                // an export are handled by that export's own catch blocks, which also close the
                // form.
                if (_gstr1FileType == "JSON")
                    Task.Factory.StartNew(() => ExportGSTR1JSON(savePath, userInput));
                else
                    Task.Factory.StartNew(() => ExportGSTR1(savePath, userInput));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Fills the workbook at saveFilePath sheet by sheet (b2b, b2cs, cdnr, exemp, the HSN sheet
        /// for the period, docs), then deletes sheets that do not apply, restores automatic
        /// calculation and saves. GetHSNMasterDataTable must run before the HSN tables are checked,
        /// since the check reads the field it sets. A missing sheet name throws and ends in the
        /// outer catch, which closes the workbook unsaved and quits Excel.
        /// </summary>
        public void ExportGSTR1(string saveFilePath, UserInputParameters userInputParameters)
        {
            _Excel.Application excel_app = null;
            _Excel.Workbook wb = null;
            _Excel._Worksheet excel_sheet;
            _Excel.Range excel_cells = null;
            try
            {
                string gstr1 = saveFilePath;
                DateTime fromDate = userInputParameters.Period.FromDate;
                DateTime toDate = userInputParameters.Period.ToDate;
                object misValue = System.Reflection.Missing.Value;
                excel_app = new _Excel.Application();
                excel_app.Visible = false;
                // Opens the template writable (ReadOnly false), ignoring any read-only
                // recommendation and without adding it to the recent-files list; Missing.Value
                // leaves each other Open argument at Excel's default.
                wb = excel_app.Workbooks.Open(gstr1, misValue, false, misValue, misValue, misValue, true, misValue, misValue, misValue, misValue, misValue, false, misValue, misValue);
                // Manual calculation keeps Excel from recalculating the template after each of the
                // many single-cell writes below; automatic calculation is set back before the save.
                excel_app.Calculation = _Excel.XlCalculation.xlCalculationManual;
                bool errorInHSN = false;

                DataTable dataTableB2B = null;
                // For "IFF", a period ending in a quarter-end month (toDate.Month of 3, 6, 9 or
                // 12) takes B2B only from the first day of that last month, so a January-to-March
                // period reports March invoices only. Other versions and other months use the
                // whole period.
                if (_version != "IFF")
                    dataTableB2B = GetB2BDataTable(fromDate, toDate);
                else
                {
                    if (toDate.Month % 3 == 0)
                        dataTableB2B = GetB2BDataTable(new DateTime(toDate.Year, toDate.Month, 1), toDate);
                    else
                        dataTableB2B = GetB2BDataTable(fromDate, toDate);
                }
                excel_sheet = wb.Sheets["b2b"];
                // Cells on a Range are indexed from the range's first cell, so Cells[1, 1] is A5
                // and row r, column c of the table lands in sheet row r + 5, column c + 1. The
                // DataTable's column order must therefore match the template's b2b columns.
                excel_cells = excel_sheet.Range["A5", "A" + (dataTableB2B.Rows.Count + 5)];
                for (int row = 0; row < dataTableB2B.Rows.Count; row++)
                {
                    for (int column = 0; column < dataTableB2B.Columns.Count; column++)
                    {
                        excel_cells.Cells[row + 1, column + 1] = dataTableB2B.Rows[row][column];
                    }
                }
                //For B2B
                try
                {
                    excel_cells = excel_sheet.Range["A3", "A3"];
                    // Row 3 holds the sheet's summary counts: distinct (GSTIN, invoice number,
                    // date) triples go to C3 and distinct GSTINs among them to A3. Three invoices
                    // to two customers spread over seven item rows give C3 = 3 and A3 = 2. Any
                    // failure here is swallowed so the rest of the export still runs.
                    DataTable distinctTable = (new DataView(dataTableB2B)).ToTable(true, new string[] { "customer_gstin", "invoice_no", "invoice_date" });
                    if (distinctTable != null && distinctTable.Rows != null)
                    {
                        int invoices = distinctTable.Rows.Count;
                        excel_cells.Cells[1, 3] = invoices;
                        DataTable distinctTableCustomerGSTIN = (new DataView(distinctTable)).ToTable(true, new string[] { "customer_gstin" });
                        if (distinctTableCustomerGSTIN != null && distinctTableCustomerGSTIN.Rows != null)
                        {
                            int customerCount = distinctTableCustomerGSTIN.Rows.Count;
                            excel_cells.Cells[1, 1] = customerCount;
                        }
                    }
                }
                catch
                {
                }
                // B2CS, exemp, HSN and docs are filled for any version other than "IFF" and, under
                // "IFF", only when the period ends in a quarter-end month; otherwise those sheets
                // are deleted further down.
                if (_version != "IFF" || (_version == "IFF" && toDate.Month % 3 == 0))
                {
                    DataTable dataTableB2CS = GetB2CSDataTable(fromDate, toDate);
                    excel_sheet = wb.Sheets["b2cs"];
                    // B2CS rows are written unchanged from GetB2CSDataTable, whose seven columns
                    // are ordered for this sheet, starting at A5 like b2b.
                    excel_cells = excel_sheet.Range["A5", "A" + (dataTableB2CS.Rows.Count + 5)];
                    for (int row = 0; row < dataTableB2CS.Rows.Count; row++)
                    {
                        for (int column = 0; column < dataTableB2CS.Columns.Count; column++)
                        {
                            excel_cells.Cells[row + 1, column + 1] = dataTableB2CS.Rows[row][column];
                        }
                    }
                }

                //For CDNR 9B
                DataTable dataTable9B = null;
                // Credit notes follow the same "IFF" rule as B2B: a quarter-end period uses only
                // its last month, any other period its full range.
                if (_version != "IFF")
                    dataTable9B = Get_CDNR_9B_DataTable(fromDate, toDate);
                else
                {
                    if (toDate.Month % 3 == 0)
                        dataTable9B = Get_CDNR_9B_DataTable(new DateTime(toDate.Year, toDate.Month, 1), toDate);
                    else
                        dataTable9B = Get_CDNR_9B_DataTable(fromDate, toDate);
                }
                excel_sheet = wb.Sheets["cdnr"];
                excel_cells = excel_sheet.Range["A5", "A" + (dataTable9B.Rows.Count + 5)];
                for (int row = 0; row < dataTable9B.Rows.Count; row++)
                {
                    for (int column = 0; column < dataTable9B.Columns.Count; column++)
                    {
                        excel_cells.Cells[row + 1, column + 1] = dataTable9B.Rows[row][column];
                    }
                }

                //For NIL
                if (_version != "IFF" || (_version == "IFF" && toDate.Month % 3 == 0))
                {
                    // Nil-rated sales are reduced to four totals in B5 to B8. A row counts as
                    // inter-state when tax_code is 'C' and as B2B when customer_gstin is
                    // non-empty, giving B5 inter B2B, B6 intra B2B, B7 inter B2C and B8 intra B2C.
                    DataTable dataTableNil = GetNilDataTable(fromDate, toDate);
                    excel_sheet = wb.Sheets["exemp"];
                    excel_cells = excel_sheet.Range["B5", "B8"];

                    var intraB2BTotal = dataTableNil.Compute("SUM(taxable_amt)", "customer_gstin<>'' AND tax_code<>'C'");
                    var intraB2CTotal = dataTableNil.Compute("SUM(taxable_amt)", "customer_gstin='' AND tax_code<>'C'");
                    var interB2BTotal = dataTableNil.Compute("SUM(taxable_amt)", "customer_gstin<>'' AND tax_code='C'");
                    var interB2CTotal = dataTableNil.Compute("SUM(taxable_amt)", "customer_gstin='' AND tax_code='C'");

                    // Compute yields DBNull when no row matches its filter; Convert.ToString turns
                    // that into an empty string, so these checks leave such cells as the template
                    // has them rather than writing zero.
                    if (interB2BTotal != null && !string.IsNullOrWhiteSpace(Convert.ToString(interB2BTotal)))
                        excel_cells.Cells[1, 1] = interB2BTotal;

                    if (intraB2BTotal != null && !string.IsNullOrWhiteSpace(Convert.ToString(intraB2BTotal)))
                        excel_cells.Cells[2, 1] = intraB2BTotal;

                    if (interB2CTotal != null && !string.IsNullOrWhiteSpace(Convert.ToString(interB2CTotal)))
                        excel_cells.Cells[3, 1] = interB2CTotal;

                    if (intraB2CTotal != null && !string.IsNullOrWhiteSpace(Convert.ToString(intraB2CTotal)))
                        excel_cells.Cells[4, 1] = intraB2CTotal;

                    //For HSN
                    GetHSNMasterDataTable();
                    // Before the cutoff date the single hsn sheet is filled; on or after it the
                    // split hsn(b2b) and hsn(b2c) sheets are filled instead, and the unused layout
                    // is deleted later. The test uses toDate, so a period straddling the cutoff
                    // follows its end date.
                    if (toDate < new DateTime(2025, 05, 01))
                    {
                        DataTable dataTableHSN = GetHSNDataTable(fromDate, toDate);

                        // Checking needs both summary rows and the master list; when hsn.txt was
                        // absent no Remark column is added and nothing is flagged.
                        if (dataTableHSN != null && dataTableHSN.Rows.Count > 0 && _hsnMasterDataTable != null)
                        {
                            // The added Remark column becomes the last column written, so it lands
                            // in column L after the eleven HSN columns.
                            dataTableHSN.Columns.Add(new DataColumn("Remark", typeof(string)));
                            string remark = "";
                            foreach (DataRow row in dataTableHSN.Rows)
                            {
                                remark = "";
                                // The code is looked up as text in the master list. A code found
                                // on no master line earns the remark and sets errorInHSN, which
                                // later triggers one error box; the row is kept, so invalid codes
                                // still reach the sheet, marked.
                                DataRow[] foundRow = _hsnMasterDataTable.Select("HSN='" + row["hsn"] + "'");
                                if (foundRow.Length == 0)
                                    remark += "INVALID HSN;   ";

                                row["Remark"] = remark;

                                if (!errorInHSN && !string.IsNullOrWhiteSpace(remark))
                                    errorInHSN = true;
                            }
                            dataTableHSN.AcceptChanges();
                        }

                        excel_sheet = wb.Sheets["hsn"];
                        // Written from A5 like the other sheets; quantities are already zeroed for
                        // codes beginning with 99 by GetHSNDataTable.
                        excel_cells = excel_sheet.Range["A5", "A" + (dataTableHSN.Rows.Count + 5)];
                        for (int row = 0; row < dataTableHSN.Rows.Count; row++)
                        {
                            for (int column = 0; column < dataTableHSN.Columns.Count; column++)
                            {
                                excel_cells.Cells[row + 1, column + 1] = dataTableHSN.Rows[row][column];
                            }
                        }
                    }

                    // Same check and write as the hsn sheet, over the registered-customer summary
                    // from GetHSNB2BDataTable. errorInHSN is shared, so an invalid code on any HSN
                    // sheet yields the single error box.
                    if (toDate >= new DateTime(2025, 05, 01))
                    {
                        DataTable dataTableHSNB2B = GetHSNB2BDataTable(fromDate, toDate);

                        if (dataTableHSNB2B != null && dataTableHSNB2B.Rows.Count > 0 && _hsnMasterDataTable != null)
                        {
                            dataTableHSNB2B.Columns.Add(new DataColumn("Remark", typeof(string)));
                            string remark = "";
                            foreach (DataRow row in dataTableHSNB2B.Rows)
                            {
                                remark = "";
                                DataRow[] foundRow = _hsnMasterDataTable.Select("HSN='" + row["hsn"] + "'");
                                if (foundRow.Length == 0)
                                    remark += "INVALID HSN;   ";

                                row["Remark"] = remark;

                                if (!errorInHSN && !string.IsNullOrWhiteSpace(remark))
                                    errorInHSN = true;
                            }
                            dataTableHSNB2B.AcceptChanges();
                        }

                        excel_sheet = wb.Sheets["hsn(b2b)"];
                        excel_cells = excel_sheet.Range["A5", "A" + (dataTableHSNB2B.Rows.Count + 5)];
                        for (int row = 0; row < dataTableHSNB2B.Rows.Count; row++)
                        {
                            for (int column = 0; column < dataTableHSNB2B.Columns.Count; column++)
                            {
                                excel_cells.Cells[row + 1, column + 1] = dataTableHSNB2B.Rows[row][column];
                            }
                        }
                    }

                    // Unregistered-customer HSN rows, checked and written the same way to
                    // hsn(b2c); this table has no credit-note netting.
                    if (toDate >= new DateTime(2025, 05, 01))
                    {
                        DataTable dataTableHSNB2C = GetHSNB2CDataTable(fromDate, toDate);

                        if (dataTableHSNB2C != null && dataTableHSNB2C.Rows.Count > 0 && _hsnMasterDataTable != null)
                        {
                            dataTableHSNB2C.Columns.Add(new DataColumn("Remark", typeof(string)));
                            string remark = "";
                            foreach (DataRow row in dataTableHSNB2C.Rows)
                            {
                                remark = "";
                                DataRow[] foundRow = _hsnMasterDataTable.Select("HSN='" + row["hsn"] + "'");
                                if (foundRow.Length == 0)
                                    remark += "INVALID HSN;   ";

                                row["Remark"] = remark;

                                if (!errorInHSN && !string.IsNullOrWhiteSpace(remark))
                                    errorInHSN = true;
                            }
                            dataTableHSNB2C.AcceptChanges();
                        }

                        excel_sheet = wb.Sheets["hsn(b2c)"];
                        excel_cells = excel_sheet.Range["A5", "A" + (dataTableHSNB2C.Rows.Count + 5)];
                        for (int row = 0; row < dataTableHSNB2C.Rows.Count; row++)
                        {
                            for (int column = 0; column < dataTableHSNB2C.Columns.Count; column++)
                            {
                                excel_cells.Cells[row + 1, column + 1] = dataTableHSNB2C.Rows[row][column];
                            }
                        }
                    }

                    //For Document Issue
                    excel_sheet = wb.Sheets["docs"];
                    // docs rows are written from A5 downward: one row per non-blank series, then
                    // one credit-note row, with cellRow counting the rows used. The A5:A10 range
                    // only fixes the origin, since Cells may address beyond it.
                    excel_cells = excel_sheet.Range["A5", "A" + 10];
                    int cellRow = 0;
                    foreach (string srs in series)
                    {
                        if (string.IsNullOrWhiteSpace(srs))
                            continue;

                        DataTable dataTableDocs = GetDocumentSummary(fromDate, toDate, srs);
                        if (dataTableDocs != null && dataTableDocs.Rows.Count > 0)
                        {
                            int invoices = dataTableDocs.Rows.Count;
                            // V2 and IFF use the plural label, every other version the singular
                            // one.
                            if (_version == "V2" || _version == "IFF")
                                excel_cells.Cells[1 + cellRow, 1] = "Invoices for outward supply";
                            else
                                excel_cells.Cells[1 + cellRow, 1] = "Invoice for outward supply";
                            excel_cells.Cells[1 + cellRow, 2] = dataTableDocs.Rows[0]["invoice_no"];
                            excel_cells.Cells[1 + cellRow, 3] = dataTableDocs.Rows[invoices - 1]["invoice_no"];
                            // The serial is the six characters after the series letter, so each
                            // number needs at least seven characters with digits there, or
                            // Convert.ToInt32 throws into the outer catch. The first and last rows
                            // are taken as the range ends, so the fill's row order decides them.
                            // For A000101 to A000150 over 45 rows the span is 50, total 50 and
                            // cancelled 5.
                            int firstSerial = Convert.ToInt32(Convert.ToString(dataTableDocs.Rows[0]["invoice_no"]).Substring(1, 6));
                            int lastSerial = Convert.ToInt32(Convert.ToString(dataTableDocs.Rows[invoices - 1]["invoice_no"]).Substring(1, 6));
                            // invoices + (span - invoices) is simply the span lastSerial - firstSerial + 1; the
                            // span minus the row count is reported as cancelled.
                            excel_cells.Cells[1 + cellRow, 4] = invoices + ((lastSerial - firstSerial + 1) - invoices);
                            excel_cells.Cells[1 + cellRow, 5] = (lastSerial - firstSerial + 1) - invoices;
                            cellRow++;
                        }
                    }

                    // Credit notes form one row after the series rows, with the serial taken from
                    // the four characters after the first; C0001 to C0012 over 12 notes gives
                    // total 12 and cancelled 0.
                    DataTable dataTableCrDocs = GetCrNoteDocumentSummary(fromDate, toDate);
                    if (dataTableCrDocs != null && dataTableCrDocs.Rows.Count > 0)
                    {
                        int noteCount = dataTableCrDocs.Rows.Count;
                        excel_cells.Cells[1 + cellRow, 1] = "Credit Note";
                        excel_cells.Cells[1 + cellRow, 2] = dataTableCrDocs.Rows[0]["note_no"];
                        excel_cells.Cells[1 + cellRow, 3] = dataTableCrDocs.Rows[noteCount - 1]["note_no"];
                        int firstSerial = Convert.ToInt32(Convert.ToString(dataTableCrDocs.Rows[0]["note_no"]).Substring(1, 4));
                        int lastSerial = Convert.ToInt32(Convert.ToString(dataTableCrDocs.Rows[noteCount - 1]["note_no"]).Substring(1, 4));
                        excel_cells.Cells[1 + cellRow, 4] = noteCount + ((lastSerial - firstSerial + 1) - noteCount);
                        excel_cells.Cells[1 + cellRow, 5] = (lastSerial - firstSerial + 1) - noteCount;
                    }
                }

                // Outside quarter-end months under "IFF" only b2b and cdnr keep data, so b2cl,
                // b2cs, exemp, docs and all three HSN sheets are deleted. DisplayAlerts is off
                // around the deletes so Excel does not ask to confirm each one.
                if (_version == "IFF" && toDate.Month % 3 != 0)
                {
                    excel_app.DisplayAlerts = false;
                    excel_sheet = wb.Sheets["b2cl"];
                    excel_sheet.Delete();
                    excel_sheet = wb.Sheets["b2cs"];
                    excel_sheet.Delete();
                    excel_sheet = wb.Sheets["exemp"];
                    excel_sheet.Delete();
                    excel_sheet = wb.Sheets["hsn"];
                    excel_sheet.Delete();
                    excel_sheet = wb.Sheets["hsn(b2b)"];
                    excel_sheet.Delete();
                    excel_sheet = wb.Sheets["hsn(b2c)"];
                    excel_sheet.Delete();
                    excel_sheet = wb.Sheets["docs"];
                    excel_sheet.Delete();
                    excel_app.DisplayAlerts = true;
                }
                else
                {
                    // Otherwise only the HSN layout that was not filled is removed: the single hsn
                    // sheet from the cutoff date on, the two split sheets before it.
                    if (toDate >= new DateTime(2025, 05, 01))
                    {
                        excel_app.DisplayAlerts = false;
                        excel_sheet = wb.Sheets["hsn"];
                        excel_sheet.Delete();
                        excel_app.DisplayAlerts = true;
                    }
                    else
                    {
                        excel_app.DisplayAlerts = false;
                        excel_sheet = wb.Sheets["hsn(b2b)"];
                        excel_sheet.Delete();
                        excel_sheet = wb.Sheets["hsn(b2c)"];
                        excel_sheet.Delete();
                        excel_app.DisplayAlerts = true;
                    }
                }

                // Automatic calculation is restored before the save, so the template's formulas
                // are recalculated over all the data written above.
                excel_app.Calculation = _Excel.XlCalculation.xlCalculationAutomatic;
                // Excel is made visible and left running with the workbook open for the user. The
                // references are only dropped below, and Quit is called only after a failure.
                excel_app.Visible = true;
                try
                {
                    // Saves over the opened template path itself. A save failure is reported, but
                    // the run still finishes and closes the form normally.
                    excel_app.ActiveWorkbook.Save();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Can not save file" + Environment.NewLine + ex.Message);
                }
               
                try
                {
                    // Close must run on the UI thread, so it is posted. Inside the posted action
                    // the HSN error box is shown owned by the form, and excelLoaded is set before
                    // Close so that FormClosing lets this close through.
                    this.BeginInvoke(new Action(() =>
                    {
                        if (errorInHSN)
                        {
                            MessageBox.Show(this, "ERRORS FOUND IN + [HSN]", "", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        }
                        excelLoaded = true;
                        Close();
                    }));
                }
                catch { }

                excel_sheet = null;
                wb = null;
                excel_app = null;
                excelLoaded = true;
            }
            catch (Exception ex)
            {
                // An error whose text contains both the COM exception type and the
                // class-not-registered code 0x80040154 is reported as Excel not being installed;
                // anything else shows the full exception text.
                if (Convert.ToString(ex).Contains("0x80040154") && Convert.ToString(ex).Contains(".COMException"))
                    MessageBox.Show("Microsoft Excel not installed on this computer.", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show(ex.ToString());
                // After a failure the workbook is closed without saving and Excel is quit, since
                // the instance may still be hidden at this point; the references are cleared
                // whether or not they were ever created.
                if (wb != null) wb.Close(false);
                if (excel_app != null) excel_app.Quit();
                excel_sheet = null;
                wb = null;
                excel_app = null;
                this.BeginInvoke(new Action(() =>
                {
                    excelLoaded = true;
                    Close();
                }));
            }
        }

        /// <summary>
        /// Loads B2B invoice lines for the period and the five series letters, then projects the
        /// thirteen columns in the b2b sheet's order. invoice_date arrives as yyyyMMdd text and is
        /// rewritten as dd-MMM-yyyy with current-culture month names; a value in any other form
        /// makes ParseExact throw. pos is trimmed, and the JSON export later takes its first two
        /// characters as the state code.
        /// </summary>
        internal DataTable GetB2BDataTable(DateTime fromDate,DateTime toDate)
        {
            DataSetRetail.GSTR1ExcelDataTable resultDataTable = new DataSetRetail.GSTR1ExcelDataTable();
            GSTR1ExcelTableAdapter gSTR1ExcelTableAdapter = new GSTR1ExcelTableAdapter();
            gSTR1ExcelTableAdapter.Fill_GSTR1_B2B(resultDataTable, fromDate,toDate, series[0], series[1], series[2], series[3], series[4]);
            DataTable finalresultDataTable = resultDataTable.DefaultView.ToTable(false, new string[] { "customer_gstin", "customer_name", "invoice_no", "invoice_date", "invoice_value", "pos", "reverse_charge", "app_tax_rate", "invoice_type", "ecom_gstin", "gst_rate", "taxable_amt", "cess" });
            foreach (DataRow dr in finalresultDataTable.Rows)
            {
                dr["invoice_date"] = DateTime.ParseExact(Convert.ToString(dr["invoice_date"]), "yyyyMMdd", null).ToString("dd-MMM-yyyy");
                dr["pos"] = Convert.ToString(dr["pos"]).Trim();
            }
            return finalresultDataTable;
        }

        /// <summary>
        /// Returns the B2C small rows for the period and series letters as seven columns in the
        /// b2cs sheet's order, with no reformatting; the JSON export reads gst_rate, pos and
        /// taxable_amt from it.
        /// </summary>
        internal DataTable GetB2CSDataTable(DateTime fromDate,DateTime toDate)
        {
            DataSetRetail.GSTR1ExcelDataTable resultDataTable = new DataSetRetail.GSTR1ExcelDataTable();
            GSTR1ExcelTableAdapter gSTR1ExcelTableAdapter = new GSTR1ExcelTableAdapter();
            gSTR1ExcelTableAdapter.Fill_GSTR1_B2CS(resultDataTable, fromDate,toDate, series[0], series[1], series[2], series[3], series[4]);
            return resultDataTable.DefaultView.ToTable(false, new string[] { "type", "pos", "app_tax_rate", "gst_rate", "taxable_amt", "cess","ecom_gstin" });
        }

        /// <summary>
        /// Loads credit notes through Fill_CreditNote, which takes no series letters, projects
        /// thirteen columns for the cdnr sheet, reformats note_date from yyyyMMdd to dd-MMM-yyyy as
        /// the B2B loader does, and trims pos.
        /// </summary>
        private DataTable Get_CDNR_9B_DataTable(DateTime fromDate,DateTime toDate)
        {
            DataSetRetail.CrDrNoteDataTable resultDataTable = new DataSetRetail.CrDrNoteDataTable();
            CrDrNoteTableAdapter crDrNoteTableAdapter = new CrDrNoteTableAdapter();
            crDrNoteTableAdapter.Fill_CreditNote(resultDataTable, fromDate, toDate);
            DataTable finalresultDataTable = resultDataTable.DefaultView.ToTable(false, new string[] { "gstin", "name", "note_no", "note_date", "note_type", "pos", "reverse_charge", "supply_type", "note_value", "app_tax_rate", "gst_rate", "taxable_amt", "cess" });
            foreach (DataRow dr in finalresultDataTable.Rows)
            {
                dr["note_date"] = DateTime.ParseExact(Convert.ToString(dr["note_date"]), "yyyyMMdd", null).ToString("dd-MMM-yyyy");
                dr["pos"] = Convert.ToString(dr["pos"]).Trim();
            }
            return finalresultDataTable;
        }

        /// <summary>
        /// Returns nil-rated sale rows with the columns the four Compute filters need:
        /// customer_gstin for B2B versus B2C, tax_code for inter versus intra, and taxable_amt to
        /// sum.
        /// </summary>
        internal DataTable GetNilDataTable(DateTime fromDate, DateTime toDate)
        {
            DataSetRetail.GSTR1ExcelDataTable resultDataTable = new DataSetRetail.GSTR1ExcelDataTable();
            GSTR1ExcelTableAdapter gSTR1ExcelTableAdapter = new GSTR1ExcelTableAdapter();
            gSTR1ExcelTableAdapter.Fill_GSTR1_Nil(resultDataTable, fromDate, toDate, series[0], series[1], series[2], series[3], series[4]);
            return resultDataTable.DefaultView.ToTable(false, new string[] { "customer_gstin", "customer_state_code", "gst_rate", "taxable_amt", "tax_code", "ecom_gstin" });
        }

        /// <summary>
        /// Builds the single HSN summary used before the cutoff date. Sales and customer credit
        /// notes load separately, and codes starting with 99 get uqc "NA" and zero quantity. If any
        /// sale row is out of the firm's state, sales are regrouped per (hsn, gst_rate).
        /// Credit-note rows are then merged in and each group summed again, so a note's amounts
        /// combine with sales of the same code and rate.
        /// </summary>
        internal DataTable GetHSNDataTable(DateTime fromDate, DateTime toDate)
        {
            DataSetRetail.GSTR1ExcelDataTable resultDataTable = new DataSetRetail.GSTR1ExcelDataTable();
            DataSetRetail.GSTR1ExcelDataTable creditNoteDataTable = new DataSetRetail.GSTR1ExcelDataTable();

            GSTR1ExcelTableAdapter gSTR1ExcelTableAdapter = new GSTR1ExcelTableAdapter();
            gSTR1ExcelTableAdapter.Fill_GSTR1_HSN_GSTWise(resultDataTable, fromDate, toDate, series[0], series[1], series[2], series[3], series[4]);
            // Fill_GSTR1_HSN_CN_Cust_GSTWise takes only the dates, so credit notes are not limited
            // to the sale series letters.
            gSTR1ExcelTableAdapter.Fill_GSTR1_HSN_CN_Cust_GSTWise(creditNoteDataTable, fromDate, toDate);

            if (resultDataTable != null)
            {
                foreach (DataRow row in resultDataTable.Rows)
                {
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(row["hsn"])))
                    {
                        // Codes beginning with 99 are treated as services: unit "NA" and quantity
                        // 0. The whitespace check above only excludes blank codes, so the code
                        // must have at least two characters here.
                        if (Convert.ToString(row["hsn"]).Substring(0, 2) == "99")
                        {
                            row["uqc"] = "NA";
                            row["total_qty"] = 0;                            
                        }
                    }
                }
                resultDataTable.AcceptChanges();
            }
            if (creditNoteDataTable != null)
            {
                foreach (DataRow row in creditNoteDataTable.Rows)
                {
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(row["hsn"])))
                    {
                        if (Convert.ToString(row["hsn"]).Substring(0, 2) == "99")
                        {
                            row["uqc"] = "NA";
                            row["total_qty"] = 0;
                        }
                    }
                }
                creditNoteDataTable.AcceptChanges();
            }

            DataTable finalData = resultDataTable.Clone();
            // If any sale row is outside the firm's state, rows are regrouped by HSN and rate and the
            // state column drops out.
            DataRow[] filteredRows = resultDataTable.Select("customer_state_code<>'" + Firm.FirmStateCode + "'");
            if (filteredRows != null && filteredRows.Count() > 0)
            {
                finalData = resultDataTable.Clone();
                // Groups are the distinct (hsn, gst_rate) pairs; for each, the matching sale rows
                // are copied out and summed into one new row.
                DataTable dataTableDistinctHSN = (new DataView(resultDataTable)).ToTable(true, "hsn", "gst_rate");
                foreach (DataRow row in dataTableDistinctHSN.Rows)
                {
                    DataTable dataTableAll = (resultDataTable.Select("hsn='" + Convert.ToString(row["hsn"]) + "' AND gst_rate=" + row["gst_rate"])).CopyToDataTable();
                    DataRow drAdd = finalData.NewRow();
                    drAdd["hsn"] = row["hsn"];
                    drAdd["description"] = "";
                    // Regrouped rows always get a blank description and uqc "PCS-PIECES", even for
                    // codes starting with 99, whose summed quantity still stays 0 from the step
                    // above.
                    drAdd["uqc"] = "PCS-PIECES";
                    drAdd["total_qty"] = dataTableAll.Compute("SUM(total_qty)", "");
                    drAdd["total_value"] = dataTableAll.Compute("SUM(total_value)", "");
                    drAdd["gst_rate"] = row["gst_rate"];
                    drAdd["taxable_amt"] = dataTableAll.Compute("SUM(taxable_amt)", "");

                    var outOfStateSgst = dataTableAll.Compute("SUM(sgst)", "customer_state_code<>'" + Firm.FirmStateCode + "'");
                    // Out-of-state tax is taken as twice the sgst of those rows, the sgst and cgst
                    // halves together, and reported as igst. Rows with sgst 30 in state and 18 out
                    // of state give igst 36, sgst 30 and cgst 30.
                    drAdd["igst"] = outOfStateSgst != DBNull.Value ? Convert.ToDecimal(outOfStateSgst) * 2 : 0;
                    // With no in-state rows, Compute gives DBNull, stored as 0.
                    var sgst = dataTableAll.Compute("SUM(sgst)", "customer_state_code='" + Firm.FirmStateCode + "'");
                    drAdd["sgst"] = sgst != DBNull.Value ? sgst : 0;
                    drAdd["cgst"] = drAdd["sgst"];
                    drAdd["cess"] = 0;
                    finalData.Rows.Add(drAdd);
                }
                // The projection fixes the eleven HSN columns and their order, which both the hsn
                // sheet and the JSON export read by position or name.
                finalData = finalData.DefaultView.ToTable(false, new string[] { "hsn", "description", "uqc", "total_qty", "total_value", "gst_rate", "taxable_amt", "igst", "sgst", "cgst", "cess" });
            }
            else
            {
                // With every sale in the firm's state, rows pass through ungrouped, one per
                // combination the fill returned, including any state column only if projected.
                finalData = (resultDataTable).DefaultView.ToTable(false, new string[] { "hsn", "description", "uqc", "total_qty", "total_value", "gst_rate", "taxable_amt", "igst", "sgst", "cgst", "cess" });
            }

            if (creditNoteDataTable != null && creditNoteDataTable.Rows.Count > 0)
            {
                // Merge without a primary key appends the credit-note rows after the sale rows;
                // the distinct-key loop below then folds them together.
                finalData.Merge((creditNoteDataTable).DefaultView.ToTable(false, new string[] { "hsn", "description", "uqc", "total_qty", "total_value", "gst_rate", "taxable_amt", "igst", "sgst", "cgst", "cess" }));
                DataTable nettedData = resultDataTable.Clone();
                if (finalData != null && finalData.Rows.Count > 0)
                {
                    nettedData = finalData.Clone();
                    // Each distinct key becomes one row whose amounts sum every merged row of the
                    // same hsn and gst_rate, so credit-note rows are added into the sale totals of
                    // that code and rate.
                    DataTable dataTableDistinctHSN2 = (new DataView(finalData)).ToTable(true, new string[] { "hsn", "description", "uqc", "gst_rate" });
                    foreach (DataRow row in dataTableDistinctHSN2.Rows)
                    {
                        DataRow drAdd = nettedData.NewRow();
                        drAdd["hsn"] = row["hsn"];
                        drAdd["description"] = row["description"];
                        drAdd["uqc"] = row["uqc"];
                        drAdd["gst_rate"] = row["gst_rate"];
                        DataTable dataTableAll = (finalData.Select("hsn='" + drAdd["hsn"] + "'" + " AND gst_rate=" + drAdd["gst_rate"])).CopyToDataTable();
                        drAdd["total_qty"] = dataTableAll.Compute("SUM(total_qty)", "");
                        drAdd["total_value"] = dataTableAll.Compute("SUM(total_value)", "");
                        drAdd["taxable_amt"] = dataTableAll.Compute("SUM(taxable_amt)", "");
                        drAdd["igst"] = dataTableAll.Compute("SUM(igst)", "");
                        drAdd["sgst"] = dataTableAll.Compute("SUM(sgst)", "");
                        drAdd["cgst"] = dataTableAll.Compute("SUM(cgst)", "");
                        drAdd["cess"] = dataTableAll.Compute("SUM(cess)", "");
                        nettedData.Rows.Add(drAdd);
                    }
                }
                return nettedData;
            }
            else
            {
                return finalData;
            }
        }

        /// <summary>
        /// Post-cutoff summary for customers with a GSTIN. It follows GetHSNDataTable step for
        /// step, but loads both tables through GetDataTable, which uses userInput's period rather
        /// than fromDate and toDate, and adds igst of tax-code 'C' rows into the regrouped igst.
        /// </summary>
        private DataTable GetHSNB2BDataTable(DateTime fromDate, DateTime toDate)
        {
            DataTable resultDataTable = GetDataTable("HSN_B2B");
            DataTable creditNoteDataTable = GetDataTable("HSN_CN_CUST");

            if (resultDataTable != null)
            {
                foreach (DataRow row in resultDataTable.Rows)
                {
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(row["hsn"])))
                    {
                        if (Convert.ToString(row["hsn"]).Substring(0, 2) == "99")
                        {
                            row["uqc"] = "NA";
                            row["total_qty"] = 0;
                        }
                    }
                }
                resultDataTable.AcceptChanges();
            }
            if (creditNoteDataTable != null)
            {
                foreach (DataRow row in creditNoteDataTable.Rows)
                {
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(row["hsn"])))
                    {
                        if (Convert.ToString(row["hsn"]).Substring(0, 2) == "99")
                        {
                            row["uqc"] = "NA";
                            row["total_qty"] = 0;
                        }
                    }
                }
                creditNoteDataTable.AcceptChanges();
            }
            DataTable finalData = resultDataTable.Clone();
            DataRow[] filteredRows = null;
            if(resultDataTable != null)
            filteredRows = resultDataTable.Select("customer_state_code<>'" + Firm.FirmStateCode + "'");

            if (filteredRows != null && filteredRows.Count() > 0)
            {
                finalData = resultDataTable.Clone();
                DataTable dataTableDistinctHSN = (new DataView(resultDataTable)).ToTable(true, "hsn", "gst_rate");
                foreach (DataRow row in dataTableDistinctHSN.Rows)
                {
                    DataTable dataTableAll = (resultDataTable.Select("hsn='" + Convert.ToString(row["hsn"]) + "' AND gst_rate=" + row["gst_rate"])).CopyToDataTable();
                    DataRow drAdd = finalData.NewRow();
                    drAdd["hsn"] = row["hsn"];
                    drAdd["description"] = "";
                    drAdd["uqc"] = "PCS-PIECES";
                    drAdd["total_qty"] = dataTableAll.Compute("SUM(total_qty)", "");
                    drAdd["total_value"] = dataTableAll.Compute("SUM(total_value)", "");
                    drAdd["gst_rate"] = row["gst_rate"];
                    drAdd["taxable_amt"] = dataTableAll.Compute("SUM(taxable_amt)", "");

                    // The query puts the whole tax of tax code 'C' bills in igst and leaves their sgst 0.
                    var outOfStateSgst = dataTableAll.Compute("SUM(sgst)", "customer_state_code<>'" + Firm.FirmStateCode + "'");
                    var outOfStateIgst = dataTableAll.Compute("SUM(igst)", "customer_state_code<>'" + Firm.FirmStateCode + "'");
                    // igst sums both forms of out-of-state tax: doubled sgst of rows taxed as
                    // local plus the igst of 'C' rows. Out-of-state sgst 18 and igst 50 give igst
                    // 86.
                    drAdd["igst"] = (outOfStateSgst != DBNull.Value ? Convert.ToDecimal(outOfStateSgst) * 2 : 0) + (outOfStateIgst != DBNull.Value ? Convert.ToDecimal(outOfStateIgst) : 0);
                    var sgst = dataTableAll.Compute("SUM(sgst)", "customer_state_code='" + Firm.FirmStateCode + "'");
                    drAdd["sgst"] = sgst != DBNull.Value ? sgst : 0;
                    drAdd["cgst"] = drAdd["sgst"];
                    drAdd["cess"] = 0;
                    finalData.Rows.Add(drAdd);
                }
                finalData = (finalData).DefaultView.ToTable(false, new string[] { "hsn", "description", "uqc", "total_qty", "total_value", "gst_rate", "taxable_amt", "igst", "sgst", "cgst", "cess" });
            }
            else
            {
                finalData = (resultDataTable).DefaultView.ToTable(false, new string[] { "hsn", "description", "uqc", "total_qty", "total_value", "gst_rate", "taxable_amt", "igst", "sgst", "cgst", "cess" });
            }

            if (creditNoteDataTable != null && creditNoteDataTable.Rows.Count > 0)
            {
                // The HSN_CN_CUST query returns note money columns negated, so summing subtracts
                // them: a sale of taxable 1000 and a note of -200 for the same code and rate leave
                // one row of 800.
                finalData.Merge((creditNoteDataTable).DefaultView.ToTable(false, new string[] { "hsn", "description", "uqc", "total_qty", "total_value", "gst_rate", "taxable_amt", "igst", "sgst", "cgst", "cess" }));
                DataTable nettedData = resultDataTable.Clone();
                if (finalData != null && finalData.Rows.Count > 0)
                {
                    nettedData = finalData.Clone();
                    DataTable dataTableDistinctHSN2 = (new DataView(finalData)).ToTable(true, new string[] { "hsn", "description", "uqc", "gst_rate" });
                    foreach (DataRow row in dataTableDistinctHSN2.Rows)
                    {
                        DataRow drAdd = nettedData.NewRow();
                        drAdd["hsn"] = row["hsn"];
                        drAdd["description"] = row["description"];
                        drAdd["uqc"] = row["uqc"];
                        drAdd["gst_rate"] = row["gst_rate"];
                        DataTable dataTableAll = (finalData.Select("hsn='" + drAdd["hsn"] + "'" + " AND gst_rate=" + drAdd["gst_rate"])).CopyToDataTable();
                        drAdd["total_qty"] = dataTableAll.Compute("SUM(total_qty)", "");
                        drAdd["total_value"] = dataTableAll.Compute("SUM(total_value)", "");
                        drAdd["taxable_amt"] = dataTableAll.Compute("SUM(taxable_amt)", "");
                        drAdd["igst"] = dataTableAll.Compute("SUM(igst)", "");
                        drAdd["sgst"] = dataTableAll.Compute("SUM(sgst)", "");
                        drAdd["cgst"] = dataTableAll.Compute("SUM(cgst)", "");
                        drAdd["cess"] = dataTableAll.Compute("SUM(cess)", "");
                        nettedData.Rows.Add(drAdd);
                    }
                }
                return nettedData;
            }
            else
            {
                return finalData;
            }
        }

        /// <summary>
        /// Post-cutoff summary for sales to customers without a GSTIN. It regroups like the B2B
        /// variant when any row is out of state, but has no credit-note merge, so the result
        /// reflects sales alone.
        /// </summary>
        private DataTable GetHSNB2CDataTable(DateTime fromDate, DateTime toDate)
        {
            // Loaded through GetDataTable, so the period again comes from userInput rather than
            // from the parameters.
            DataTable resultDataTable = GetDataTable("HSN_B2C");

            if (resultDataTable != null)
            {
                foreach (DataRow row in resultDataTable.Rows)
                {
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(row["hsn"])))
                    {
                        if (Convert.ToString(row["hsn"]).Substring(0, 2) == "99")
                        {
                            row["uqc"] = "NA";
                            row["total_qty"] = 0;
                        }
                    }
                }
                resultDataTable.AcceptChanges();
            }

            DataTable finalData = resultDataTable.Clone();
            DataRow[] filteredRows = null;
            if (resultDataTable != null)
                filteredRows = resultDataTable.Select("customer_state_code<>'" + Firm.FirmStateCode + "'");

            if (filteredRows != null && filteredRows.Count() > 0)
            {
                finalData = resultDataTable.Clone();
                DataTable dataTableDistinctHSN = (new DataView(resultDataTable)).ToTable(true, "hsn", "gst_rate");
                foreach (DataRow row in dataTableDistinctHSN.Rows)
                {
                    DataTable dataTableAll = (resultDataTable.Select("hsn='" + Convert.ToString(row["hsn"]) + "' AND gst_rate=" + row["gst_rate"])).CopyToDataTable();
                    DataRow drAdd = finalData.NewRow();
                    drAdd["hsn"] = row["hsn"];
                    drAdd["description"] = "";
                    drAdd["uqc"] = "PCS-PIECES";
                    drAdd["total_qty"] = dataTableAll.Compute("SUM(total_qty)", "");
                    drAdd["total_value"] = dataTableAll.Compute("SUM(total_value)", "");
                    drAdd["gst_rate"] = row["gst_rate"];
                    drAdd["taxable_amt"] = dataTableAll.Compute("SUM(taxable_amt)", "");

                    // The query puts the whole tax of tax code 'C' bills in igst and leaves their sgst 0.
                    var outOfStateSgst = dataTableAll.Compute("SUM(sgst)", "customer_state_code<>'" + Firm.FirmStateCode + "'");
                    var outOfStateIgst = dataTableAll.Compute("SUM(igst)", "customer_state_code<>'" + Firm.FirmStateCode + "'");
                    drAdd["igst"] = (outOfStateSgst != DBNull.Value ? Convert.ToDecimal(outOfStateSgst) * 2 : 0) + (outOfStateIgst != DBNull.Value ? Convert.ToDecimal(outOfStateIgst) : 0);
                    var sgst = dataTableAll.Compute("SUM(sgst)", "customer_state_code='" + Firm.FirmStateCode + "'");
                    drAdd["sgst"] = sgst != DBNull.Value ? sgst : 0;
                    drAdd["cgst"] = drAdd["sgst"];
                    drAdd["cess"] = 0;
                    finalData.Rows.Add(drAdd);
                }
                finalData = (finalData).DefaultView.ToTable(false, new string[] { "hsn", "description", "uqc", "total_qty", "total_value", "gst_rate", "taxable_amt", "igst", "sgst", "cgst", "cess" });
            }
            else
            {
                finalData = (resultDataTable).DefaultView.ToTable(false, new string[] { "hsn", "description", "uqc", "total_qty", "total_value", "gst_rate", "taxable_amt", "igst", "sgst", "cgst", "cess" });
            }

            return finalData;
        }
        
        /// <summary>
        /// Lists the invoice numbers of one series letter in the period. The docs sheet and JSON
        /// take the first and last rows as the range ends, so the order this fill returns decides
        /// them.
        /// </summary>
        private DataTable GetDocumentSummary(DateTime fromDate, DateTime toDate,string invoiceType)
        {
            DataSetRetail.GSTR1ExcelDataTable resultDataTable = new DataSetRetail.GSTR1ExcelDataTable();
            GSTR1ExcelTableAdapter gSTR1ExcelTableAdapter = new GSTR1ExcelTableAdapter();
            gSTR1ExcelTableAdapter.Fill_SaleInvoiceNoList(resultDataTable, fromDate, toDate, invoiceType);
            return resultDataTable.DefaultView.ToTable(false, new string[] {"invoice_no"});
        }

        /// <summary>
        /// Lists credit-note numbers for the period with no series filter; the same
        /// first-and-last-row rule applies to them.
        /// </summary>
        private DataTable GetCrNoteDocumentSummary(DateTime fromDate, DateTime toDate)
        {
            DataSetRetail.CrDrNoteDataTable resultDataTable = new DataSetRetail.CrDrNoteDataTable();
            CrDrNoteTableAdapter crDrNoteTableAdapter = new CrDrNoteTableAdapter();
            crDrNoteTableAdapter.Fill_CreditNoteNoList(resultDataTable, fromDate, toDate);
            return resultDataTable.DefaultView.ToTable(false, new string[] { "note_no" });
        }

        /// <summary>
        /// Only closes that arrive as UserClosing are held back: until an export sets excelLoaded
        /// or two minutes pass since Shown, such a close is cancelled. The export paths set
        /// excelLoaded before posting Close, so their own close passes this check.
        /// </summary>
        private void GSTR1ExcelExportUI_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                if (excelLoaded || DateTime.Now - startDateTime > new TimeSpan(0, 2, 0) /*2 min*/)
                    return;
                else
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// Builds the GSTR-1 object graph section by section and writes it with JsonConvert. Unlike
        /// the Excel export it stops at the first invalid invoice or note number, customer GSTIN,
        /// HSN code or firm GSTIN: it reports the value, posts Close and returns without writing
        /// any file. "IFF" and cutoff rules mirror the Excel export, and the serialized text is
        /// patched afterwards to drop the unused HSN properties.
        /// </summary>
        public void ExportGSTR1JSON(string saveFilePath, UserInputParameters userInputParameters)
        {
            try
            {
                DateTime fromDate = userInputParameters.Period.FromDate;
                DateTime toDate = userInputParameters.Period.ToDate;

                // Same B2B period choice as the Excel export: under "IFF" a quarter-end period is
                // cut down to its last month.
                DataTable dataTableB2B = null;
                if (_version != "IFF")
                    dataTableB2B = GetB2BDataTable(fromDate, toDate);
                else
                {
                    if (toDate.Month % 3 == 0)
                        dataTableB2B = GetB2BDataTable(new DateTime(toDate.Year, toDate.Month, 1), toDate);
                    else
                        dataTableB2B = GetB2BDataTable(fromDate, toDate);
                }

                //B2B-START
                DataObjectsGSTR1.GSTR1 gstr1 = null;
                List<DataObjectsGSTR1.b2b> b2blist = new List<DataObjectsGSTR1.b2b>();
                DataObjectsGSTR1.b2b gstr1_b2b = null;
                List<DataObjectsGSTR1.inv> invlist = null;
                DataObjectsGSTR1.inv gstr1_inv = null;
                List<DataObjectsGSTR1.itms> itmslist = null;
                DataObjectsGSTR1.itms gstr1_itms = null;
                DataObjectsGSTR1.itm_det gstr1_itm_det = null;
                // B2B entries are grouped per distinct (GSTIN, name) pair, then per distinct
                // invoice header within that GSTIN, then per item row, with each item row becoming
                // one itms entry.
                DataTable distinctCustomers = (new DataView(dataTableB2B)).ToTable(true, new string[] { "customer_gstin", "customer_name" });
                foreach (DataRow row in distinctCustomers.Rows) //B2B
                {
                    invlist = new List<DataObjectsGSTR1.inv>();
                    // CopyToDataTable throws on an empty selection; here it always has rows,
                    // because the GSTIN being filtered on came from this same table.
                    DataTable dataTableInvoiceSummary = (new DataView(((dataTableB2B.Select("customer_gstin='" + Convert.ToString(row["customer_gstin"]) + "'")).CopyToDataTable()))).ToTable(true, new string[] { "invoice_no", "invoice_date", "invoice_value", "pos" });
                    foreach (DataRow dr in dataTableInvoiceSummary.Rows)
                    {
                        itmslist = new List<DataObjectsGSTR1.itms>();
                        // Item rows are matched on GSTIN and invoice number only, so every line of
                        // the invoice joins its itms list.
                        DataTable dataTableInvoiceItem = (dataTableB2B.Select("customer_gstin='" + Convert.ToString(row["customer_gstin"]) + "' AND invoice_no='" + Convert.ToString(dr["invoice_no"]) + "'")).CopyToDataTable();
                        foreach (DataRow itemRow in dataTableInvoiceItem.Rows)
                        {
                            gstr1_itm_det = new DataObjectsGSTR1.itm_det();
                            gstr1_itm_det.txval = Math.Round(Convert.ToDecimal(itemRow["taxable_amt"]), 2);
                            gstr1_itm_det.rt = Convert.ToInt32(itemRow["gst_rate"]);
                            // Inter- or intra-state is decided from the first two characters of
                            // pos against the firm's state code. At rate 18 on 1000.00, an
                            // out-of-state invoice gets iamt 180.00; an in-state one gets camt and
                            // samt of 90.00 each.
                            if (Convert.ToString(dr["pos"]).Substring(0, 2) != Firm.FirmStateCode)
                            {
                                gstr1_itm_det.iamt = Math.Round((Convert.ToDecimal(gstr1_itm_det.rt) * gstr1_itm_det.txval) / 100M, 2);
                            }
                            else
                            {
                                gstr1_itm_det.camt = Math.Round((((Convert.ToDecimal(gstr1_itm_det.rt) / 2)) * gstr1_itm_det.txval) / 100M, 2);
                                gstr1_itm_det.samt = gstr1_itm_det.camt;
                            }
                            gstr1_itm_det.csamt = Math.Round(Convert.ToDecimal(itemRow["cess"]), 2);

                            gstr1_itms = new DataObjectsGSTR1.itms();
                            // num encodes the rate: 18 gives 1801 and 5 gives 501, so two item
                            // rows of the same rate in one invoice share a num.
                            gstr1_itms.num = Convert.ToInt32(itemRow["gst_rate"]) * 100 + 1;
                            gstr1_itms.itm_det = gstr1_itm_det;
                            itmslist.Add(gstr1_itms);
                        }
                        gstr1_inv = new DataObjectsGSTR1.inv();
                        gstr1_inv.inum = Convert.ToString(dr["invoice_no"]).Trim();
                        // Checked after the items are built; a failure ends the whole export with
                        // no file written.
                        if (!IsInvoiceNoValid(gstr1_inv.inum))
                        {
                            MessageBox.Show("INVALID INVOICE NO: [" + gstr1_inv.inum + "]\n\n" + "Allowed characters: [alphabet], [numeric] and symbols: [/] [-]", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            this.BeginInvoke(new Action(() =>
                            {
                                excelLoaded = true;
                                Close();
                            }));
                            return;
                        }
                        // invoice_date already holds the dd-MMM-yyyy text from GetB2BDataTable;
                        // Convert.ToDateTime parses it back with the current culture before it is
                        // formatted as dd-MM-yyyy.
                        gstr1_inv.idt = Convert.ToDateTime(dr["invoice_date"]).ToString("dd-MM-yyyy");
                        gstr1_inv.val = Math.Round(Convert.ToDecimal(dr["invoice_value"]), 2);
                        gstr1_inv.pos = Convert.ToString(dr["pos"]).Substring(0, 2);
                        // Reverse charge and invoice type are fixed at "N" and "R"; the table's
                        // reverse_charge and invoice_type columns are not read here.
                        gstr1_inv.rchrg = "N";
                        gstr1_inv.inv_typ = "R";
                        gstr1_inv.itms = itmslist;
                        invlist.Add(gstr1_inv);
                    }
                    gstr1_b2b = new DataObjectsGSTR1.b2b();
                    gstr1_b2b.ctin = Convert.ToString(row["customer_gstin"]).Trim();
                    // Each customer GSTIN is validated after all its invoices are built, and a
                    // GSTIN equal to the firm's own is refused as well.
                    if (!GSTINValidation.IsGSTINValid(gstr1_b2b.ctin))
                    {
                        MessageBox.Show("INVALID GSTIN: \n[" + gstr1_b2b.ctin + "]\n[" + Convert.ToString(row["customer_name"]).Trim() + "]\n\nCorrect all customer GSTINs before generating JSON.", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        this.BeginInvoke(new Action(() =>
                        {
                            excelLoaded = true;
                            Close();
                        }));
                        return;
                    }
                    if (gstr1_b2b.ctin == Firm.FirmGSTIN)
                    {
                        MessageBox.Show("INVALID GSTIN: \n[" + gstr1_b2b.ctin + "]\n[" + Convert.ToString(row["customer_name"]).Trim() + "]\n\nCustomer GSTIN can not be same as your GSTIN.", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        this.BeginInvoke(new Action(() =>
                        {
                            excelLoaded = true;
                            Close();
                        }));
                        return;
                    }
                    gstr1_b2b.inv = invlist;
                    b2blist.Add(gstr1_b2b);
                }
                //B2B-END
                List<DataObjectsGSTR1.b2cl> b2cllist = new List<DataObjectsGSTR1.b2cl>();
                List<DataObjectsGSTR1.b2cs> b2cslist = new List<DataObjectsGSTR1.b2cs>();
                if (_version != "IFF" || (_version == "IFF" && toDate.Month % 3 == 0))
                {
                    DataTable dataTableB2C = new DataTable();
                    DataObjectsGSTR1.b2cl gstr1_b2cl = null;
                    List<DataObjectsGSTR1.b2cl_inv> b2cl_invlist = null;
                    DataObjectsGSTR1.b2cl_inv gstr1_b2cl_inv = null;
                    List<DataObjectsGSTR1.b2cl_itms> b2cl_itmsList = null;
                    DataObjectsGSTR1.b2cl_itms b2cl_itms = null;
                    DataObjectsGSTR1.b2cl_itm_det b2cl_itm_det = null;
                    DataTable distinctB2CLPos = new DataTable();
                    foreach (DataRow row in distinctB2CLPos.Rows) //B2CL
                    {
                        b2cl_invlist = new List<DataObjectsGSTR1.b2cl_inv>();
                        DataTable dataTableInvoiceSummary = (new DataView(((dataTableB2C.Select("pos='" + Convert.ToString(row["pos"]) + "'")).CopyToDataTable()))).ToTable(true, new string[] { "invoice_no", "invoice_date", "invoice_value", "pos" });
                        foreach (DataRow dr in dataTableInvoiceSummary.Rows)
                        {
                            b2cl_itmsList = new List<DataObjectsGSTR1.b2cl_itms>();
                            DataTable dataTableInvoiceItem = (dataTableB2C.Select("pos='" + Convert.ToString(row["pos"]) + "' AND invoice_no='" + Convert.ToString(dr["invoice_no"]) + "'")).CopyToDataTable();
                            foreach (DataRow itemRow in dataTableInvoiceItem.Rows)
                            {
                                b2cl_itm_det = new DataObjectsGSTR1.b2cl_itm_det();
                                b2cl_itm_det.txval = Math.Round(Convert.ToDecimal(itemRow["taxable_amt"]), 2);
                                b2cl_itm_det.rt = Convert.ToInt32(itemRow["gst_rate"]);
                                b2cl_itm_det.iamt = Math.Round((Convert.ToDecimal(b2cl_itm_det.rt) * b2cl_itm_det.txval) / 100M, 2);
                                b2cl_itm_det.csamt = Math.Round(Convert.ToDecimal(itemRow["cess"]), 2);

                                b2cl_itms = new DataObjectsGSTR1.b2cl_itms();
                                b2cl_itms.num = Convert.ToInt32(itemRow["gst_rate"]) * 100 + 1;
                                b2cl_itms.itm_det = b2cl_itm_det;
                                b2cl_itmsList.Add(b2cl_itms);
                            }
                            gstr1_b2cl_inv = new DataObjectsGSTR1.b2cl_inv();
                            gstr1_b2cl_inv.inum = Convert.ToString(dr["invoice_no"]).Trim();
                            if (!IsInvoiceNoValid(gstr1_b2cl_inv.inum))
                            {
                                MessageBox.Show("INVALID INVOICE NO: [" + gstr1_b2cl_inv.inum + "]\n\n" + "Allowed characters: [alphabet], [numeric] and symbols: [/] [-]", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                this.BeginInvoke(new Action(() =>
                                {
                                    excelLoaded = true;
                                    Close();
                                }));
                                return;
                            }
                            gstr1_b2cl_inv.idt = Convert.ToDateTime(dr["invoice_date"]).ToString("dd-MM-yyyy");
                            gstr1_b2cl_inv.val = Math.Round(Convert.ToDecimal(dr["invoice_value"]), 2);
                            gstr1_b2cl_inv.itms = b2cl_itmsList;
                            b2cl_invlist.Add(gstr1_b2cl_inv);
                        }
                        gstr1_b2cl = new DataObjectsGSTR1.b2cl();
                        gstr1_b2cl.pos = Convert.ToString(row["pos"]).Substring(0, 2);
                        gstr1_b2cl.inv = b2cl_invlist;
                        b2cllist.Add(gstr1_b2cl);
                    }

                    // B2CS rows map one to one: type is fixed as "OE", and supply type is INTER
                    // when the two-character pos differs from the firm's state code, else INTRA
                    // with the tax split into equal central and state halves.
                    DataTable dataTableB2CS = GetB2CSDataTable(fromDate, toDate);
                    DataObjectsGSTR1.b2cs gstr1_b2cs = null;
                    foreach (DataRow row in dataTableB2CS.Rows) //B2CS
                    {
                        gstr1_b2cs = new DataObjectsGSTR1.b2cs();
                        gstr1_b2cs.rt = Convert.ToInt32(row["gst_rate"]);
                        gstr1_b2cs.typ = "OE";
                        gstr1_b2cs.pos = Convert.ToString(row["pos"]).Substring(0, 2);
                        gstr1_b2cs.txval = Math.Round(Convert.ToDecimal(row["taxable_amt"]), 2);
                        if (gstr1_b2cs.pos != Firm.FirmStateCode)
                        {
                            gstr1_b2cs.sply_ty = "INTER";
                            gstr1_b2cs.iamt = Math.Round((Convert.ToDecimal(gstr1_b2cs.rt) * gstr1_b2cs.txval) / 100M, 2);
                        }
                        else
                        {
                            gstr1_b2cs.sply_ty = "INTRA";
                            gstr1_b2cs.camt = Math.Round((((Convert.ToDecimal(gstr1_b2cs.rt) / 2)) * gstr1_b2cs.txval) / 100M, 2);
                            gstr1_b2cs.samt = gstr1_b2cs.camt;
                        }
                        b2cslist.Add(gstr1_b2cs);
                    }
                }

                DataTable dataTable9B = null;
                if (_version != "IFF")
                    dataTable9B = Get_CDNR_9B_DataTable(fromDate, toDate);
                else
                {
                    if (toDate.Month % 3 == 0)
                        dataTable9B = Get_CDNR_9B_DataTable(new DateTime(toDate.Year, toDate.Month, 1), toDate);
                    else
                        dataTable9B = Get_CDNR_9B_DataTable(fromDate, toDate);

                }
                //CDNR-START
                List<DataObjectsGSTR1.cdnr> cdnrlist = new List<DataObjectsGSTR1.cdnr>();
                // Credit notes follow the B2B grouping: per distinct (GSTIN, name), then per
                // distinct note header, then per item row, with the same pos-based tax split and
                // rate-based num.
                DataTable distinctNoteCustomers = (new DataView(dataTable9B)).ToTable(true, new string[] { "gstin", "name" });
                foreach (DataRow row in distinctNoteCustomers.Rows) //CDNR
                {
                    List<DataObjectsGSTR1.nt> nt = new List<DataObjectsGSTR1.nt>();
                    DataTable dataTableInvoiceSummary = (new DataView(((dataTable9B.Select("gstin='" + Convert.ToString(row["gstin"]) + "'")).CopyToDataTable()))).ToTable(true, new string[] { "note_no", "note_date", "note_value", "pos", "reverse_charge", "supply_type", "note_type" });
                    foreach (DataRow dr in dataTableInvoiceSummary.Rows)
                    {
                        List<DataObjectsGSTR1.cdnr_itms> cdnr_itmslist = new List<DataObjectsGSTR1.cdnr_itms>();
                        DataTable dataTableInvoiceItem = (dataTable9B.Select("gstin='" + Convert.ToString(row["gstin"]) + "' AND note_no='" + Convert.ToString(dr["note_no"]) + "'")).CopyToDataTable();
                        foreach (DataRow itemRow in dataTableInvoiceItem.Rows)
                        {
                            DataObjectsGSTR1.cdnr_itm_det cdnr_itm_det = new DataObjectsGSTR1.cdnr_itm_det();
                            cdnr_itm_det.txval = Math.Round(Convert.ToDecimal(itemRow["taxable_amt"]), 2);
                            cdnr_itm_det.rt = Convert.ToInt32(itemRow["gst_rate"]);
                            if (Convert.ToString(dr["pos"]).Substring(0, 2) != Firm.FirmStateCode)
                            {
                                cdnr_itm_det.iamt = Math.Round((Convert.ToDecimal(cdnr_itm_det.rt) * cdnr_itm_det.txval) / 100M, 2);
                            }
                            else
                            {
                                cdnr_itm_det.camt = Math.Round((((Convert.ToDecimal(cdnr_itm_det.rt) / 2)) * cdnr_itm_det.txval) / 100M, 2);
                                cdnr_itm_det.samt = cdnr_itm_det.camt;
                            }
                            cdnr_itm_det.csamt = Math.Round(Convert.ToDecimal(itemRow["cess"]), 2);

                            DataObjectsGSTR1.cdnr_itms cdnr_itms = new DataObjectsGSTR1.cdnr_itms();
                            cdnr_itms.num = Convert.ToInt32(itemRow["gst_rate"]) * 100 + 1;
                            cdnr_itms.itm_det = cdnr_itm_det;
                            cdnr_itmslist.Add(cdnr_itms);
                        }
                        DataObjectsGSTR1.nt gstr1_nt = new DataObjectsGSTR1.nt();
                        gstr1_nt.nt_num = Convert.ToString(dr["note_no"]).Trim();
                        if (!IsInvoiceNoValid(gstr1_nt.nt_num))
                        {
                            MessageBox.Show("INVALID NOTE NO: [" + gstr1_nt.nt_num + "]\n\n" + "Allowed characters: [alphabet], [numeric] and symbols: [/] [-]", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            this.BeginInvoke(new Action(() =>
                            {
                                excelLoaded = true;
                                Close();
                            }));
                            return;
                        }
                        gstr1_nt.nt_dt = Convert.ToDateTime(dr["note_date"]).ToString("dd-MM-yyyy");
                        // Note type is fixed as "C"; the note_type column only helps make headers
                        // distinct, and reverse charge and invoice type are fixed as in B2B.
                        gstr1_nt.ntty = "C";
                        gstr1_nt.val = Math.Round(Convert.ToDecimal(dr["note_value"]), 2);
                        gstr1_nt.pos = Convert.ToString(dr["pos"]).Substring(0, 2);
                        gstr1_nt.rchrg = "N";
                        gstr1_nt.inv_typ = "R";
                        gstr1_nt.itms = cdnr_itmslist;
                        nt.Add(gstr1_nt);
                    }
                    DataObjectsGSTR1.cdnr gstr1_cdnr = new DataObjectsGSTR1.cdnr();
                    gstr1_cdnr.ctin = Convert.ToString(row["gstin"]).Trim();
                    if (!GSTINValidation.IsGSTINValid(gstr1_cdnr.ctin))
                    {
                        MessageBox.Show("INVALID GSTIN: \n[" + gstr1_cdnr.ctin + "]\n[" + Convert.ToString(row["name"]).Trim() + "]\n\nCorrect all customer GSTINs before generating JSON.", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        this.BeginInvoke(new Action(() =>
                        {
                            excelLoaded = true;
                            Close();
                        }));
                        return;
                    }
                    if (gstr1_cdnr.ctin == Firm.FirmGSTIN)
                    {
                        MessageBox.Show("INVALID GSTIN: \n[" + gstr1_cdnr.ctin + "]\n[" + Convert.ToString(row["name"]).Trim() + "]\n\nCustomer GSTIN can not be same as your GSTIN.", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        this.BeginInvoke(new Action(() =>
                        {
                            excelLoaded = true;
                            Close();
                        }));
                        return;
                    }
                    gstr1_cdnr.nt = nt;
                    cdnrlist.Add(gstr1_cdnr);
                }
                //CDNR-END

                DataObjectsGSTR1.nil gstr1_nil = new DataObjectsGSTR1.nil();
                DataObjectsGSTR1.doc_issue gstr1_doc_issue = new DataObjectsGSTR1.doc_issue();
                DataObjectsGSTR1.hsn gstr1_hsn = new DataObjectsGSTR1.hsn();
                if (_version != "IFF" || (_version == "IFF" && toDate.Month % 3 == 0))
                {
                    DataObjectsGSTR1.nil_inv nilInterB2B = new DataObjectsGSTR1.nil_inv();
                    DataObjectsGSTR1.nil_inv nilIntraB2B = new DataObjectsGSTR1.nil_inv();
                    DataObjectsGSTR1.nil_inv nilInterB2C = new DataObjectsGSTR1.nil_inv();
                    DataObjectsGSTR1.nil_inv nilIntraB2C = new DataObjectsGSTR1.nil_inv();
                    List<DataObjectsGSTR1.nil_inv> nil_inv_list = new List<DataObjectsGSTR1.nil_inv>();
                    DataTable dataTableNil = GetNilDataTable(fromDate, toDate);
                    // Same four filters as the exemp sheet, but each missing total becomes 0 below
                    // so every bucket is always present in the JSON, and only nil_amt carries a
                    // value.
                    var interB2BTotal = dataTableNil.Compute("SUM(taxable_amt)", "customer_gstin<>'' AND tax_code='C'");
                    var intraB2BTotal = dataTableNil.Compute("SUM(taxable_amt)", "customer_gstin<>'' AND tax_code<>'C'");
                    var interB2CTotal = dataTableNil.Compute("SUM(taxable_amt)", "customer_gstin='' AND tax_code='C'");
                    var intraB2CTotal = dataTableNil.Compute("SUM(taxable_amt)", "customer_gstin='' AND tax_code<>'C'");
                    if (interB2BTotal == null || interB2BTotal == DBNull.Value || string.IsNullOrWhiteSpace(Convert.ToString(interB2BTotal)))
                        interB2BTotal = 0;
                    if (intraB2BTotal == null || intraB2BTotal == DBNull.Value || string.IsNullOrWhiteSpace(Convert.ToString(intraB2BTotal)))
                        intraB2BTotal = 0;
                    if (interB2CTotal == null || interB2CTotal == DBNull.Value || string.IsNullOrWhiteSpace(Convert.ToString(interB2CTotal)))
                        interB2CTotal = 0;
                    if (intraB2CTotal == null || intraB2CTotal == DBNull.Value || string.IsNullOrWhiteSpace(Convert.ToString(intraB2CTotal)))
                        intraB2CTotal = 0;
                    // Each code pairs inter (tax_code 'C') or intra with B2B or B2C; exempt and
                    // non-GST amounts are always 0.
                    nilInterB2B.sply_ty = "INTRB2B";
                    nilInterB2B.expt_amt = 0;
                    nilInterB2B.nil_amt = Math.Round(Convert.ToDecimal(interB2BTotal), 2);
                    nilInterB2B.ngsup_amt = 0;
                    nilIntraB2B.sply_ty = "INTRAB2B";
                    nilIntraB2B.expt_amt = 0;
                    nilIntraB2B.nil_amt = Math.Round(Convert.ToDecimal(intraB2BTotal), 2);
                    nilIntraB2B.ngsup_amt = 0;
                    nilInterB2C.sply_ty = "INTRB2C";
                    nilInterB2C.expt_amt = 0;
                    nilInterB2C.nil_amt = Math.Round(Convert.ToDecimal(interB2CTotal), 2);
                    nilInterB2C.ngsup_amt = 0;
                    nilIntraB2C.sply_ty = "INTRAB2C";
                    nilIntraB2C.expt_amt = 0;
                    nilIntraB2C.nil_amt = Math.Round(Convert.ToDecimal(intraB2CTotal), 2);
                    nilIntraB2C.ngsup_amt = 0;
                    nil_inv_list.Add(nilInterB2B);
                    nil_inv_list.Add(nilIntraB2B);
                    nil_inv_list.Add(nilInterB2C);
                    nil_inv_list.Add(nilIntraB2C);
                    gstr1_nil.inv = nil_inv_list;

                    //For DOC
                    try
                    {
                        List<DataObjectsGSTR1.doc_det> docDetList = new List<DataObjectsGSTR1.doc_det>();
                        DataObjectsGSTR1.doc_det invoiceDocDet = new DataObjectsGSTR1.doc_det();
                        // Invoices are document number 1 and credit notes number 5; a document
                        // type is added to doc_det only if it has at least one range.
                        invoiceDocDet.doc_num = 1;
                        if (_version == "V2" || _version == "IFF")
                            invoiceDocDet.doc_typ = "Invoices for outward supply";
                        else
                            invoiceDocDet.doc_typ = "Invoice for outward supply";
                        DataObjectsGSTR1.docs docsObj = null;
                        List<DataObjectsGSTR1.docs> invoiceDocsList = new List<DataObjectsGSTR1.docs>();
                        // num counts only series that returned rows, starting at 1, so the entries
                        // stay consecutive even when a series has no invoices.
                        int i = 1;
                        foreach (string srs in series)
                        {
                            DataTable dataTableDocs = GetDocumentSummary(fromDate, toDate, srs);
                            if (dataTableDocs != null && dataTableDocs.Rows.Count > 0)
                            {
                                int totalDocuments = dataTableDocs.Rows.Count;
                                // The serial is the six characters after the first, as on the Excel
                                // sheet, so A000123 gives 123.
                                int firstSerial = Convert.ToInt32(Convert.ToString(dataTableDocs.Rows[0]["invoice_no"]).Substring(1, 6));
                                int lastSerial = Convert.ToInt32(Convert.ToString(dataTableDocs.Rows[totalDocuments - 1]["invoice_no"]).Substring(1, 6));
                                docsObj = new DataObjectsGSTR1.docs();
                                docsObj.num = i;
                                docsObj.from = Convert.ToString(dataTableDocs.Rows[0]["invoice_no"]).Trim();

                                docsObj.to = Convert.ToString(dataTableDocs.Rows[totalDocuments - 1]["invoice_no"]).Trim();

                                // totnum is the serial span, cancel the span minus the rows found,
                                // and net_issue therefore equals the row count: A000101 to A000150
                                // over 45 rows gives 50, 5 and 45.
                                docsObj.totnum = totalDocuments + ((lastSerial - firstSerial + 1) - totalDocuments);
                                docsObj.cancel = (lastSerial - firstSerial + 1) - totalDocuments;
                                docsObj.net_issue = docsObj.totnum - docsObj.cancel;
                                invoiceDocsList.Add(docsObj);
                                i++;
                            }
                        }

                        if (invoiceDocsList.Count > 0)
                            invoiceDocDet.docs = invoiceDocsList;

                        DataObjectsGSTR1.doc_det creditNoteDocDet = new DataObjectsGSTR1.doc_det();
                        List<DataObjectsGSTR1.docs> creditNoteDocsList = new List<DataObjectsGSTR1.docs>();
                        // Credit notes take their serial from the four characters after the first,
                        // as on the docs sheet.
                        creditNoteDocDet.doc_num = 5;
                        creditNoteDocDet.doc_typ = "Credit Note";
                        DataTable dataTableCrNoteDocs = GetCrNoteDocumentSummary(fromDate, toDate);
                        if (dataTableCrNoteDocs != null && dataTableCrNoteDocs.Rows.Count > 0)
                        {
                            int totalDocuments = dataTableCrNoteDocs.Rows.Count;
                            int firstSerial = Convert.ToInt32(Convert.ToString(dataTableCrNoteDocs.Rows[0]["note_no"]).Substring(1, 4));
                            int lastSerial = Convert.ToInt32(Convert.ToString(dataTableCrNoteDocs.Rows[totalDocuments - 1]["note_no"]).Substring(1, 4));
                            docsObj = new DataObjectsGSTR1.docs();
                            docsObj.num = 1;
                            docsObj.from = Convert.ToString(dataTableCrNoteDocs.Rows[0]["note_no"]).Trim();

                            docsObj.to = Convert.ToString(dataTableCrNoteDocs.Rows[totalDocuments - 1]["note_no"]).Trim();

                            docsObj.totnum = totalDocuments + ((lastSerial - firstSerial + 1) - totalDocuments);
                            docsObj.cancel = (lastSerial - firstSerial + 1) - totalDocuments;
                            docsObj.net_issue = docsObj.totnum - docsObj.cancel;
                            creditNoteDocsList.Add(docsObj);
                        }

                        if (creditNoteDocsList.Count > 0)
                            creditNoteDocDet.docs = creditNoteDocsList;

                        // A doc_det whose docs list was never set stays out, so a period with no
                        // credit notes carries only the invoice entry.
                        if (invoiceDocDet.docs != null)
                            docDetList.Add(invoiceDocDet);
                        if (creditNoteDocDet.docs != null)
                            docDetList.Add(creditNoteDocDet);
                        gstr1_doc_issue.doc_det = docDetList;
                    }
                    catch (Exception ex)
                    {
                        // A failure in the document summary is shown but does not stop the export;
                        // doc_issue keeps whatever doc_det was set, possibly none.
                        MessageBox.Show(ex.ToString());
                    }

                    //FOR HSN
                    GetHSNMasterDataTable();
                    // The same cutoff as the Excel export chooses between filling the single hsn
                    // data list and filling hsn_b2b and hsn_b2c; the property left unset is
                    // stripped from the text after serializing.
                    if (toDate < new DateTime(2025, 05, 01))
                    {
                        DataObjectsGSTR1.data gstr1_hsn_data;
                        List<DataObjectsGSTR1.data> hsnDataList = new List<DataObjectsGSTR1.data>();
                        DataTable dataTableHSN = GetHSNDataTable(fromDate, toDate);
                        int i = 1;
                        foreach (DataRow row in dataTableHSN.Rows)
                        {
                            gstr1_hsn_data = new DataObjectsGSTR1.data();
                            gstr1_hsn_data.num = i;
                            gstr1_hsn_data.hsn_sc = Convert.ToString(row["hsn"]).Trim();
                            // Here any code missing from the master list aborts the export,
                            // whereas the Excel export only marks the row. The lookup reads
                            // _hsnMasterDataTable as filled just above from hsn.txt.
                            DataRow[] foundRow = _hsnMasterDataTable.Select("HSN='" + gstr1_hsn_data.hsn_sc + "'");
                            if (foundRow.Length == 0)
                            {
                                // The lambda captures gstr1_hsn_data, a fresh object on each
                                // iteration, so the box names the failing code.
                                this.BeginInvoke(new Action(() =>
                                {
                                    MessageBox.Show(this, "ERROR IN [HSN]\n\nINVALID HSN CODE: [" + gstr1_hsn_data.hsn_sc + "]", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    excelLoaded = true;
                                    Close();
                                }));
                                return;
                            }

                            // uqc is "PCS", or "NA" for codes starting with 99; the quantity set
                            // alongside is replaced just below by total_qty, which the table
                            // builders already zeroed for such codes.
                            gstr1_hsn_data.uqc = "PCS";
                            if (row != null)
                            {
                                if(!string.IsNullOrWhiteSpace(Convert.ToString(row["hsn"])))
                                {
                                    if (Convert.ToString(row["hsn"]).Substring(0, 2) == "99")
                                    {
                                        gstr1_hsn_data.uqc = "NA";
                                        gstr1_hsn_data.qty = 0;
                                    }
                                }
                            }

                            gstr1_hsn_data.qty = Math.Round(Convert.ToDecimal(row["total_qty"]), 2);
                            gstr1_hsn_data.rt = Math.Round(Convert.ToDecimal(row["gst_rate"]), 2);
                            gstr1_hsn_data.txval = Math.Round(Convert.ToDecimal(row["taxable_amt"]), 2);
                            gstr1_hsn_data.iamt = Math.Round(Convert.ToDecimal(row["igst"]), 2);
                            gstr1_hsn_data.samt = Math.Round(Convert.ToDecimal(row["sgst"]), 2);
                            // camt is copied from samt rather than read from the cgst column,
                            // keeping the central and state halves equal in the JSON.
                            gstr1_hsn_data.camt = gstr1_hsn_data.samt;
                            gstr1_hsn_data.csamt = Math.Round(Convert.ToDecimal(row["cess"]), 2);
                            hsnDataList.Add(gstr1_hsn_data);
                            i++;
                        }
                        gstr1_hsn.data = hsnDataList;
                    }
                    if (toDate >= new DateTime(2025, 05, 01))
                    {
                        DataObjectsGSTR1.hsn_b2b gstr1_hsn_b2b;
                        List<DataObjectsGSTR1.hsn_b2b> hsnB2BDataList = new List<DataObjectsGSTR1.hsn_b2b>();
                        // hsn_b2b entries are built exactly as the single list, from the
                        // registered-customer table and numbered from 1 on their own.
                        DataTable dataTableHSN = GetHSNB2BDataTable(fromDate, toDate);
                        int i = 1;
                        foreach (DataRow row in dataTableHSN.Rows)
                        {
                            gstr1_hsn_b2b = new DataObjectsGSTR1.hsn_b2b();
                            gstr1_hsn_b2b.num = i;
                            gstr1_hsn_b2b.hsn_sc = Convert.ToString(row["hsn"]).Trim();
                            DataRow[] foundRow = _hsnMasterDataTable.Select("HSN='" + gstr1_hsn_b2b.hsn_sc + "'");
                            if (foundRow.Length == 0)
                            {
                                this.BeginInvoke(new Action(() =>
                                {
                                    MessageBox.Show(this, "ERROR IN [HSN]\n\nINVALID HSN CODE: [" + gstr1_hsn_b2b.hsn_sc + "]", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    excelLoaded = true;
                                    Close();
                                }));
                                return;
                            }

                            gstr1_hsn_b2b.uqc = "PCS";
                            if (row != null)
                            {
                                if (!string.IsNullOrWhiteSpace(Convert.ToString(row["hsn"])))
                                {
                                    if (Convert.ToString(row["hsn"]).Substring(0, 2) == "99")
                                    {
                                        gstr1_hsn_b2b.uqc = "NA";
                                        gstr1_hsn_b2b.qty = 0;
                                    }
                                }
                            }

                            gstr1_hsn_b2b.qty = Math.Round(Convert.ToDecimal(row["total_qty"]), 2);
                            gstr1_hsn_b2b.rt = Math.Round(Convert.ToDecimal(row["gst_rate"]), 2);
                            gstr1_hsn_b2b.txval = Math.Round(Convert.ToDecimal(row["taxable_amt"]), 2);
                            gstr1_hsn_b2b.iamt = Math.Round(Convert.ToDecimal(row["igst"]), 2);
                            gstr1_hsn_b2b.samt = Math.Round(Convert.ToDecimal(row["sgst"]), 2);
                            gstr1_hsn_b2b.camt = gstr1_hsn_b2b.samt;
                            gstr1_hsn_b2b.csamt = Math.Round(Convert.ToDecimal(row["cess"]), 2);
                            hsnB2BDataList.Add(gstr1_hsn_b2b);
                            i++;
                        }
                        gstr1_hsn.hsn_b2b = hsnB2BDataList;
                    }
                    if (toDate >= new DateTime(2025, 05, 01))
                    {
                        DataObjectsGSTR1.hsn_b2c gstr1_hsn_b2c;
                        List<DataObjectsGSTR1.hsn_b2c> hsnB2CDataList = new List<DataObjectsGSTR1.hsn_b2c>();
                        // hsn_b2c entries likewise, from the unregistered-customer table with
                        // their own numbering.
                        DataTable dataTableHSN = GetHSNB2CDataTable(fromDate, toDate);
                        int i = 1;
                        foreach (DataRow row in dataTableHSN.Rows)
                        {
                            gstr1_hsn_b2c = new DataObjectsGSTR1.hsn_b2c();
                            gstr1_hsn_b2c.num = i;
                            gstr1_hsn_b2c.hsn_sc = Convert.ToString(row["hsn"]).Trim();
                            DataRow[] foundRow = _hsnMasterDataTable.Select("HSN='" + gstr1_hsn_b2c.hsn_sc + "'");
                            if (foundRow.Length == 0)
                            {
                                this.BeginInvoke(new Action(() =>
                                {
                                    MessageBox.Show(this, "ERROR IN [HSN]\n\nINVALID HSN CODE: [" + gstr1_hsn_b2c.hsn_sc + "]", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    excelLoaded = true;
                                    Close();
                                }));
                                return;
                            }

                            gstr1_hsn_b2c.uqc = "PCS";
                            if (row != null)
                            {
                                if (!string.IsNullOrWhiteSpace(Convert.ToString(row["hsn"])))
                                {
                                    if (Convert.ToString(row["hsn"]).Substring(0, 2) == "99")
                                    {
                                        gstr1_hsn_b2c.uqc = "NA";
                                        gstr1_hsn_b2c.qty = 0;
                                    }
                                }
                            }

                            gstr1_hsn_b2c.qty = Math.Round(Convert.ToDecimal(row["total_qty"]), 2);
                            gstr1_hsn_b2c.rt = Math.Round(Convert.ToDecimal(row["gst_rate"]), 2);
                            gstr1_hsn_b2c.txval = Math.Round(Convert.ToDecimal(row["taxable_amt"]), 2);
                            gstr1_hsn_b2c.iamt = Math.Round(Convert.ToDecimal(row["igst"]), 2);
                            gstr1_hsn_b2c.samt = Math.Round(Convert.ToDecimal(row["sgst"]), 2);
                            gstr1_hsn_b2c.camt = gstr1_hsn_b2c.samt;
                            gstr1_hsn_b2c.csamt = Math.Round(Convert.ToDecimal(row["cess"]), 2);
                            hsnB2CDataList.Add(gstr1_hsn_b2c);
                            i++;
                        }
                        gstr1_hsn.hsn_b2c = hsnB2CDataList;
                    }
                }

                gstr1 = new DataObjectsGSTR1.GSTR1();
                gstr1.gstin = Firm.FirmGSTIN;
                // The firm's own GSTIN is checked only here, after every section has been built.
                if (!GSTINValidation.IsGSTINValid(gstr1.gstin))
                {
                    MessageBox.Show("Your GSTIN is invalid: [" + Firm.FirmGSTIN + "]", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.BeginInvoke(new Action(() =>
                    {
                        excelLoaded = true;
                        Close();
                    }));
                    return;
                }

                // fp is month and year of toDate as MMyyyy, six digits with a leading zero for
                // months before October.
                gstr1.fp = toDate.ToString("MMyyyy");
                gstr1.version = "GST3.2.2";
                gstr1.hash = "hash";
                gstr1.b2b = b2blist;
                gstr1.b2cl = b2cllist;
                gstr1.b2cs = b2cslist;
                gstr1.nil = gstr1_nil;
                gstr1.cdnr = cdnrlist;
                gstr1.doc_issue = gstr1_doc_issue;
                gstr1.hsn = gstr1_hsn;

                // Default SerializeObject settings write null properties too, which the
                // replacements below rely on. They match exact text, so a change in the names or
                // order of the hsn type's properties makes them silently do nothing.
                var jsonText = JsonConvert.SerializeObject(gstr1);
                if (toDate >= new DateTime(2025, 05, 01))
                {
                    // From the cutoff on, the null data property is removed from the start of the
                    // hsn object, leaving only hsn_b2b and hsn_b2c.
                    jsonText = jsonText.Replace("\"hsn\":{\"data\":null,", "\"hsn\":{");
                }
                else 
                {
                    // Before it, hsn_b2b with its leading and trailing commas goes first, then
                    // hsn_b2c; {"data":[…],"hsn_b2b":null,"hsn_b2c":null} becomes {"data":[…]},
                    // which needs hsn_b2b to be serialized right after data and before hsn_b2c.
                    jsonText = jsonText.Replace(",\"hsn_b2b\":null,", "");
                    jsonText = jsonText.Replace("\"hsn_b2c\":null", "");
                }

                // A fixed-length tail is cut from the text and the object closed with a brace, so
                // this depends on the exact serialized ending; any change to the trailing
                // properties or their values changes what is removed.
                if (_version == "IFF" && toDate.Month % 3 != 0) //rmv part iii
                    jsonText = jsonText.Substring(0, (jsonText.Length - 89)) + "}";
                // WriteAllText replaces any existing file at saveFilePath.
                File.WriteAllText(saveFilePath, jsonText);
                MessageBox.Show("GSTR-1 JSON File Exported successfully!", "", MessageBoxButtons.OK, MessageBoxIcon.Information);

                try
                {
                    this.BeginInvoke(new Action(() =>
                    {
                        excelLoaded = true;
                        Close();
                    }));
                }
                catch { }
            }
            catch (Exception ex)
            {
                // Any unhandled error shows the full exception and still closes the form through
                // the same excelLoaded-then-Close sequence.
                MessageBox.Show(ex.ToString());
                this.BeginInvoke(new Action(() =>
                {
                    excelLoaded = true;
                    Close();
                }));
            }
        }

        /// <summary>
        /// Accepts a number of 1 to 16 characters made only of letters a to z in either case,
        /// digits, '/' and '-'. "A/0012-24" passes; "A 12" fails on the space, and a 17-character
        /// number fails on length. Any exception is shown and counts as invalid.
        /// </summary>
        private bool IsInvoiceNoValid(string invNo)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(invNo))
                    return false;

                if (invNo.Length >16)
                    return false;

                Match match = Regex.Match(invNo, "^[a-zA-Z0-9/-]*$", RegexOptions.IgnoreCase);
                if (!match.Success)
                    return false;

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Runs one of three fixed queries against the Visual FoxPro tables in the firm data folder
        /// and returns the filled table, or null after showing the error. Parameters are
        /// positional: seven values are always added, the period start and end from userInput and
        /// then the five series letters. The two sale queries use all seven; the credit-note query
        /// has only the two date placeholders.
        /// </summary>
        private DataTable GetDataTable(string mode)
        {
            try
            {
                string sql = "";
                switch (mode)
                {
                    case ("HSN_B2B"):
                        // Registered-customer sales per (hsn, rate, customer state). Quantity adds
                        // paid and free units, divides each by pack when pack is non-zero, and
                        // negates lines of goods type 'R': 24 paid and 6 free in packs of 12 count
                        // as 2.5. Bills with tax code 'C' put their whole tax in igst; others
                        // split it into sgst and cgst halves, each rounded to four places.
                        sql = @"SELECT fams0401.state_cd AS customer_state_code, TRIM(fams0301.hsn_cd) + '' AS hsn, '' AS description, 'PCS-PIECES' AS uqc, ROUND(SUM( IIF(fatr0102.goods_tp='R', IIF(fatr0102.pack<>0, (((fatr0102.qty_p/fatr0102.pack) + (fatr0102.qty_fre/fatr0102.pack)) * -1), ((fatr0102.qty_p+fatr0102.qty_fre) * -1))	, IIF(fatr0102.pack<>0, ((fatr0102.qty_p/fatr0102.pack) + (fatr0102.qty_fre/fatr0102.pack)), (fatr0102.qty_p+fatr0102.qty_fre)))), 4) AS total_qty, SUM(fatr0102.tot_sale) AS taxable_amt, SUM(IIF(fatr0101.tax_cd = 'C', fatr0102.tot_sale, 0.00)) AS central_taxable, SUM(IIF(fatr0101.tax_cd <> 'C', fatr0102.tot_sale, 0.00)) AS state_taxable, SUM(IIF(fatr0101.tax_cd = 'C', ROUND(fatr0102.tot_hc, 4), 0.00)) AS igst, SUM(IIF(fatr0101.tax_cd <> 'C', ROUND(fatr0102.tot_hc/2, 4), 0.00)) AS sgst, SUM(IIF(fatr0101.tax_cd <> 'C', ROUND(fatr0102.tot_hc/2, 4), 0.00)) AS cgst, 0 AS cess, SUM(fatr0102.tot_sale + fatr0102.tot_hc) AS total_value, fatr0102.hc_per AS gst_rate FROM     fatr0102, fams0301, fatr0101, fams0401 WHERE  fatr0102.item_cd = fams0301.item_cd AND fatr0102.inv_no = fatr0101.inv_no AND fatr0101.cus_cd = fams0401.cus_cd  AND (`TRIM`(fams0401.cus_gstin) <> '') AND (fatr0101.inv_dt BETWEEN ? AND ?) AND (LEFT(fatr0101.inv_no, 1) = ? OR LEFT(fatr0101.inv_no, 1) = ? OR LEFT(fatr0101.inv_no, 1) = ? OR LEFT(fatr0101.inv_no, 1) = ? OR LEFT(fatr0101.inv_no, 1) = ?) GROUP BY hsn, description, uqc, cess, gst_rate, customer_state_code ORDER BY hsn";
                        break;
                    case ("HSN_CN_CUST"):
                        // Customer credit notes of note type 'Goods' whose number starts with 'C',
                        // for customers with a GSTIN. Taxable is amount less discount, and the
                        // money columns are negated. The select has no customer state column, so
                        // these rows carry no customer_state_code.
                        sql = @"SELECT TRIM(fams0301.hsn_cd) + '' AS hsn, '' AS description, 'PCS-PIECES' AS uqc, ROUND(SUM( IIF(fatr1502.goods_tp='R', IIF(fatr1502.pack<>0, (((fatr1502.qty_p/fatr1502.pack) + (fatr1502.qty_fre/fatr1502.pack)) * -1), ((fatr1502.qty_p+fatr1502.qty_fre) * -1))	, IIF(fatr1502.pack<>0, ((fatr1502.qty_p/fatr1502.pack) + (fatr1502.qty_fre/fatr1502.pack)), (fatr1502.qty_p+fatr1502.qty_fre)))), 4) AS total_qty, SUM((fatr1502.tot_amt - fatr1502.tot_dis) * -1) AS taxable_amt, SUM((IIF(fatr1501.tax_cd = 'C', fatr1502.tot_amt - fatr1502.tot_dis, 0.00)) * -1) AS central_taxable, SUM((IIF(fatr1501.tax_cd <> 'C', fatr1502.tot_amt - fatr1502.tot_dis, 0.00)) * -1) AS state_taxable, SUM((IIF(fatr1501.tax_cd = 'C', ROUND(fatr1502.tot_tax, 4), 0.00)) * -1) AS igst, SUM((IIF(fatr1501.tax_cd <> 'C', ROUND(fatr1502.tot_tax/2, 4), 0.00)) * -1) AS sgst, SUM((IIF(fatr1501.tax_cd <> 'C', ROUND(fatr1502.tot_tax/2, 4), 0.00)) * -1) AS cgst, 0 AS cess, fatr1502.tax_per AS gst_rate, SUM((fatr1502.tot_amt - fatr1502.tot_dis + fatr1502.tot_tax) * -1) AS total_value FROM     fatr1501, fatr1502, fams0401, fams2101, fams0301 WHERE  fatr1502.item_cd = fams0301.item_cd  AND fatr1501.acc_no = fatr1502.acc_no AND fatr1501.acc_cd = fams0401.cus_cd AND fams0401.state_cd = fams2101.state_cd AND (fatr1501.note_tp = 'Goods') AND (LEFT(fatr1501.acc_no, 1) = 'C') AND (`TRIM`(fams0401.cus_gstin) <> '') AND (fatr1501.acc_dt BETWEEN ? AND ?) GROUP BY hsn, description, uqc, cess, gst_rate ORDER BY hsn";
                        break;
                    case ("HSN_B2C"):
                        // Same as HSN_B2B except that only customers whose trimmed GSTIN is empty
                        // are included.
                        sql = @"SELECT fams0401.state_cd AS customer_state_code, TRIM(fams0301.hsn_cd) + '' AS hsn, '' AS description, 'PCS-PIECES' AS uqc, ROUND(SUM( IIF(fatr0102.goods_tp='R', IIF(fatr0102.pack<>0, (((fatr0102.qty_p/fatr0102.pack) + (fatr0102.qty_fre/fatr0102.pack)) * -1), ((fatr0102.qty_p+fatr0102.qty_fre) * -1))	, IIF(fatr0102.pack<>0, ((fatr0102.qty_p/fatr0102.pack) + (fatr0102.qty_fre/fatr0102.pack)), (fatr0102.qty_p+fatr0102.qty_fre)))), 4) AS total_qty, SUM(fatr0102.tot_sale) AS taxable_amt, SUM(IIF(fatr0101.tax_cd = 'C', fatr0102.tot_sale, 0.00)) AS central_taxable, SUM(IIF(fatr0101.tax_cd <> 'C', fatr0102.tot_sale, 0.00)) AS state_taxable, SUM(IIF(fatr0101.tax_cd = 'C', ROUND(fatr0102.tot_hc, 4), 0.00)) AS igst, SUM(IIF(fatr0101.tax_cd <> 'C', ROUND(fatr0102.tot_hc/2, 4), 0.00)) AS sgst, SUM(IIF(fatr0101.tax_cd <> 'C', ROUND(fatr0102.tot_hc/2, 4), 0.00)) AS cgst, 0 AS cess, SUM(fatr0102.tot_sale + fatr0102.tot_hc) AS total_value, fatr0102.hc_per AS gst_rate FROM     fatr0102, fams0301, fatr0101, fams0401 WHERE  fatr0102.item_cd = fams0301.item_cd AND fatr0102.inv_no = fatr0101.inv_no AND fatr0101.cus_cd = fams0401.cus_cd  AND (`TRIM`(fams0401.cus_gstin) = '') AND (fatr0101.inv_dt BETWEEN ? AND ?) AND (LEFT(fatr0101.inv_no, 1) = ? OR LEFT(fatr0101.inv_no, 1) = ? OR LEFT(fatr0101.inv_no, 1) = ? OR LEFT(fatr0101.inv_no, 1) = ? OR LEFT(fatr0101.inv_no, 1) = ?) GROUP BY hsn, description, uqc, cess, gst_rate, customer_state_code ORDER BY hsn";
                        break;
                    default:
                        break;
                }
                // The firm's data folder is the OLE DB data source; Fill opens and closes the
                // connection itself, and the using block releases it.
                string connection = "Provider=VFPOLEDB.1;Data Source=" + ConnectionInfo.FirmDataFolderPath + ";";
                using (OleDbConnection conn = new OleDbConnection(connection))
                {
                    OleDbCommand com = new OleDbCommand(sql, conn);
                    com.Parameters.AddWithValue("?", userInput.Period.FromDate);
                    com.Parameters.AddWithValue("?", userInput.Period.ToDate);
                    com.Parameters.AddWithValue("?", series[0]);
                    com.Parameters.AddWithValue("?", series[1]);
                    com.Parameters.AddWithValue("?", series[2]);
                    com.Parameters.AddWithValue("?", series[3]);
                    com.Parameters.AddWithValue("?", series[4]);
                    DataTable dtResult = new DataTable();
                    using (OleDbDataAdapter adapt = new OleDbDataAdapter(com))
                    {
                        adapt.Fill(dtResult);
                    }
                    return dtResult;
                }
            }
            catch (Exception ex)
            {
                // The cursor is reset on the UI thread before the error is shown; callers then
                // receive null.
                this.BeginInvoke(new Action(() =>
                {
                    this.Cursor = Cursors.Default;
                }));
                MessageBox.Show(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Reads hsn.txt from the process's current directory: each non-blank line, trimmed,
        /// becomes one code. The table is stored in _hsnMasterDataTable for the HSN checks; when
        /// the file is absent it returns null and leaves the field unchanged.
        /// </summary>
        private DataTable GetHSNMasterDataTable()
        {
            try
            {
                string fileName = "hsn.txt";
                if(!File.Exists(fileName))
                {
                    return null;
                }
                DataTable dt = new DataTable();
                dt.Columns.Add("HSN", typeof(string));
                string[] lines = File.ReadAllLines(fileName);
                foreach (var line in lines)
                {
                    if (!string.IsNullOrWhiteSpace(line))
                        dt.Rows.Add(line.Trim());
                }
                _hsnMasterDataTable = dt;
                return dt;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Disposes the designer's component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a three-row table holding the title label, a "Please wait..." label and
        /// a marquee progress bar that animates without progress values. It also wires Shown, which
        /// starts the export, and FormClosing, which holds back early user closes.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GSTR1ExcelExportUI));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(255)))));
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.progressBar1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(632, 153);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Consolas", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Navy;
            this.label2.Location = new System.Drawing.Point(234, 61);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(164, 23);
            this.label2.TabIndex = 2;
            this.label2.Text = "Please wait...";
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBar1.Location = new System.Drawing.Point(0, 122);
            this.progressBar1.Margin = new System.Windows.Forms.Padding(0);
            this.progressBar1.MarqueeAnimationSpeed = 10;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(632, 31);
            this.progressBar1.Step = 1;
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Consolas", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Navy;
            this.label1.Location = new System.Drawing.Point(178, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(276, 26);
            this.label1.TabIndex = 1;
            this.label1.Text = "Preparing GSTR-1 Excel";
            // 
            // GSTR1ExcelExportUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(632, 153);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GSTR1ExcelExportUI";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GSTR1ExcelExportUI_FormClosing);
            this.Shown += new System.EventHandler(this.GSTR1ExcelExportUI_Shown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
