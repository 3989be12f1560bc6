/*
 * Fills a GSTR-9 Excel template through Excel automation while a small wait form is on screen. The
 * constructor copies the firm's sale and purchase series characters and two GSTR-9 options. The
 * Shown handler records the start time and runs ExportGSTR9 on a pool thread. ExportGSTR9 opens
 * the workbook at the given path, writes period totals from table-adapter queries into fixed cells
 * of several sheets, and writes the HSN rows built by the four HSN helper methods. When it
 * finishes or fails, it queues Close back onto the UI thread. Until then, the FormClosing handler
 * stops the user from closing the form, unless three minutes have passed.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Newtonsoft.Json;

namespace PriroTro
{
    /// <summary>
    /// Wait form whose work all runs from its Shown event. It is built with the template path and
    /// the user's parameters, and it closes itself when the export ends.
    /// </summary>
    public class GSTR9ExcelExportUI : Form
    {
        /// <summary>
        /// Path of the workbook file that the export opens for writing.
        /// </summary>
        private string savePath;
        private UserInputParameters userInput;
        /// <summary>
        /// Set when the form is shown. FormClosing counts three minutes from this time before it
        /// lets the user close an unfinished export.
        /// </summary>
        private DateTime startDateTime;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label2;
        private ProgressBar progressBar1;
        private Label label1;
        /// <summary>
        /// Becomes true once the export finishes or fails; until then the user's close attempts are
        /// cancelled. It is written both from the worker thread and from the UI-thread callback.
        /// </summary>
        bool excelLoaded = false;
        /// <summary>
        /// Five one-character sale series codes, passed to the queries as separate parameters. A
        /// slot stays a single space when the firm has no series character at that position.
        /// </summary>
        private string[] seriesSale = new string[] { " ", " ", " ", " ", " " };
        /// <summary>
        /// Two purchase series codes, filled like seriesSale but only from the first two characters
        /// of Firm.PurchaseSeries.
        /// </summary>
        private string[] seriesPurchase = new string[] { " ", " " };
        /// <summary>
        /// When true, the HSN helpers recompute tax from each row's taxable columns and overwrite
        /// the tax values the query returned.
        /// </summary>
        private bool _calcGSTonTotalTaxable = true;
        /// <summary>
        /// When true, ExportGSTR9 merges credit-note and debit-note HSN rows into the outward and
        /// inward HSN lists before writing them.
        /// </summary>
        private bool _adjustCNDNinHSN = false;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Stores the path and parameters for the export that starts later. It also copies the two
        /// GSTR-9 flags, which the helper methods then read from fields.
        /// </summary>
        public GSTR9ExcelExportUI(string saveFilePath, UserInputParameters userInputParameters)
        {
            InitializeComponent();
            savePath = saveFilePath;
            userInput = userInputParameters;
            _calcGSTonTotalTaxable = userInputParameters.GSTR9Parameters.CalcGSTonHSNWiseTotalTaxable;
            _adjustCNDNinHSN = userInputParameters.GSTR9Parameters.AdjustCNDNinHSNSummary;

            // Character i of Firm.SaleSeries goes to slot i, and a blank character leaves that
            // slot's single space. The index also advances on blanks, so each code keeps its
            // position. Example: "A B" gives A, space, B, space, space.
            int i = 0;
            foreach (char c in Firm.SaleSeries.ToCharArray())
            {
                if (!string.IsNullOrWhiteSpace(Convert.ToString(c)))
                    seriesSale[i] = Convert.ToString(c);
                i++;
            }
            i = 0;
            foreach (char c in Firm.PurchaseSeries.ToCharArray())
            {
                if (!string.IsNullOrWhiteSpace(Convert.ToString(c)))
                    seriesPurchase[i] = Convert.ToString(c);
                i++;
                // Only the first two purchase series characters are used; the loop stops once both
                // slots have been visited.
                if (i >= 2)
                    break;
            }
        }

        /// <summary>
        /// Shown fires after the form is first displayed, so the wait screen appears before the
        /// long export begins.
        /// </summary>
        private void GSTR9ExcelExportUI_Shown(object sender, EventArgs e)
        {
            try
            {
                startDateTime = DateTime.Now;
                // The export runs as a thread-pool task and this handler returns at once.
                // Exceptions thrown inside the task never reach this catch, so ExportGSTR9 catches
                // and reports its own errors.
                Task.Factory.StartNew(() => ExportGSTR9(savePath, userInput));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Fills the template sheet by sheet: Home, 4 Outward, 6 ITC availed, 9 Tax Paid, then the
        /// two HSN sheets. The outward tax amounts are added up as they are written, so that 9 Tax
        /// Paid can show their net. The method runs off the UI thread, so it reaches the form only
        /// through BeginInvoke. Both the normal path and the catch end by queuing Close.
        /// </summary>
        public void ExportGSTR9(string saveFilePath, UserInputParameters userInputParameters)
        {
            // Running totals of tax payable: tables 4A and 4B add to them and 4I subtracts from
            // them. The results are written to the 9 Tax Paid sheet.
            decimal debitCentralTaxAmt = 0, debitStateTaxAmt = 0, debitIGSTAmt = 0;
            Microsoft.Office.Interop.Excel.Application oXL = null;
            Microsoft.Office.Interop.Excel.Workbook oWB;
            Microsoft.Office.Interop.Excel._Worksheet oSheet;
            Microsoft.Office.Interop.Excel.Range oRng = null;
            try
            {
                string filePath = saveFilePath;
                DateTime fromDate = userInputParameters.Period.FromDate;
                DateTime toDate = userInputParameters.Period.ToDate;

                object misValue = System.Reflection.Missing.Value;
                // Starts a hidden Excel instance. It becomes visible only after all cells are
                // written, or in the catch after an error, so the user can see the partial work.
                oXL = new Microsoft.Office.Interop.Excel.Application();
                oXL.Visible = false;

                // Arguments by position: ReadOnly false so the file can be written,
                // IgnoreReadOnlyRecommended true to skip that prompt, and AddToMru false to keep
                // the file off the recent-files list. All other arguments take their defaults.
                oWB = oXL.Workbooks.Open(filePath, misValue, false, misValue, misValue, misValue, true, misValue, misValue, misValue, misValue, misValue, false, misValue, misValue);

                #region Global Data
                // Debit-note tax for the period is loaded once and later subtracted from the
                // purchase ITC on 6 ITC availed.
                var dtCrDrNote = new DataSetRetail.CrDrNoteDataTable();
                (new PriroTro.DataSetRetailTableAdapters.CrDrNoteTableAdapter()).Fill_GSTR9_DebitNote(dtCrDrNote, fromDate, toDate);
                #endregion
                oSheet = (Microsoft.Office.Interop.Excel.Worksheet)oWB.Sheets["Home"];
                // Cells are indexed from the range's top-left corner, so Cells[1,1] is B7 and
                // Cells[1,3] is D7.
                oRng = oSheet.get_Range("B7", "D7");
                oRng.Cells[1, 1] = Firm.FirmGSTIN;
                // The first four characters of Firm.FirmYear choose the financial-year label; for
                // example, "2019…" writes 2019-20 into D7. Any other year leaves D7 as it is in
                // the template. FirmYear needs at least four characters, or Substring throws into
                // the outer catch.
                if (Firm.FirmYear.Substring(0, 4) == "2017")
                    oRng.Cells[1, 3] = "2017-18";
                else if (Firm.FirmYear.Substring(0, 4) == "2018")
                    oRng.Cells[1, 3] = "2018-19";
                else if (Firm.FirmYear.Substring(0, 4) == "2019")
                    oRng.Cells[1, 3] = "2019-20";
                else if (Firm.FirmYear.Substring(0, 4) == "2020")
                    oRng.Cells[1, 3] = "2020-21";

                oSheet = (Microsoft.Office.Interop.Excel.Worksheet)oWB.Sheets["4 Outward"];
                // With the range anchored at A1, Cells[row,col] matches sheet coordinates
                // directly, so Cells[7,6] is F7 and row 7 is the 4A line.
                oRng = oSheet.get_Range("A1", "K25");

                var gstr9DA = new PriroTro.DataSetRetailTableAdapters.GSTR9TableAdapter();

                // Each section query returns rows with taxable_amt, igst and cgst columns.
                // DataTable.Compute returns DBNull when no rows match, and that is written as 0.
                var dt = gstr9DA.GetData_GSTR9_4A(fromDate, toDate, seriesSale[0], seriesSale[1], seriesSale[2], seriesSale[3], seriesSale[4]);
                object taxableAmt = dt.Compute("SUM(taxable_amt)", "");
                object igstValue = dt.Compute("SUM(igst)", "");
                object cgstValue = dt.Compute("SUM(cgst)", "");
                // State tax is taken as equal to central tax; there is no separate sgst sum.
                object sgstValue = cgstValue;
                oRng.Cells[7, 6] = taxableAmt == DBNull.Value ? 0 : Convert.ToDecimal(taxableAmt);
                oRng.Cells[7, 7] = cgstValue == DBNull.Value ? 0 : Convert.ToDecimal(cgstValue);
                oRng.Cells[7, 8] = sgstValue == DBNull.Value ? 0 : Convert.ToDecimal(sgstValue);
                oRng.Cells[7, 9] = igstValue == DBNull.Value ? 0 : Convert.ToDecimal(igstValue);
                // 4A and 4B add to the payable totals and 4I subtracts. Example: central 500 here,
                // 200 from 4B and 100 from 4I gives 600 on 9 Tax Paid.
                debitCentralTaxAmt += cgstValue == DBNull.Value ? 0 : Convert.ToDecimal(cgstValue);
                debitStateTaxAmt += sgstValue == DBNull.Value ? 0 : Convert.ToDecimal(sgstValue);
                debitIGSTAmt += igstValue == DBNull.Value ? 0 : Convert.ToDecimal(igstValue);

                // 4B goes to row 8, in the same columns F to I.
                dt = gstr9DA.GetData_GSTR9_4B(fromDate, toDate, seriesSale[0], seriesSale[1], seriesSale[2], seriesSale[3], seriesSale[4]);
                taxableAmt = dt.Compute("SUM(taxable_amt)", "");
                igstValue = dt.Compute("SUM(igst)", "");
                cgstValue = dt.Compute("SUM(cgst)", "");
                sgstValue = cgstValue;
                oRng.Cells[8, 6] = taxableAmt == DBNull.Value ? 0 : Convert.ToDecimal(taxableAmt);
                // Columns 7 and 8 get the same number, because sgstValue refers to the same object
                // as cgstValue.
                oRng.Cells[8, 7] = sgstValue == DBNull.Value ? 0 : Convert.ToDecimal(sgstValue);
                oRng.Cells[8, 8] = cgstValue == DBNull.Value ? 0 : Convert.ToDecimal(cgstValue);
                oRng.Cells[8, 9] = igstValue == DBNull.Value ? 0 : Convert.ToDecimal(igstValue);
                debitCentralTaxAmt += sgstValue == DBNull.Value ? 0 : Convert.ToDecimal(sgstValue);
                debitStateTaxAmt += cgstValue == DBNull.Value ? 0 : Convert.ToDecimal(cgstValue);
                debitIGSTAmt += igstValue == DBNull.Value ? 0 : Convert.ToDecimal(igstValue);

                // 4I is filtered by the date range only, not by the sale series, and goes to row
                // 16.
                dt = gstr9DA.GetData_GSTR9_4I(fromDate, toDate);
                taxableAmt = dt.Compute("SUM(taxable_amt)", "");
                igstValue = dt.Compute("SUM(igst)", "");
                cgstValue = dt.Compute("SUM(cgst)", "");
                sgstValue = cgstValue;
                oRng.Cells[16, 6] = taxableAmt == DBNull.Value ? 0 : Convert.ToDecimal(taxableAmt);
                oRng.Cells[16, 7] = sgstValue == DBNull.Value ? 0 : Convert.ToDecimal(sgstValue);
                oRng.Cells[16, 8] = cgstValue == DBNull.Value ? 0 : Convert.ToDecimal(cgstValue);
                oRng.Cells[16, 9] = igstValue == DBNull.Value ? 0 : Convert.ToDecimal(igstValue);
                // 4I lowers the payable totals instead of raising them.
                debitCentralTaxAmt -= sgstValue == DBNull.Value ? 0 : Convert.ToDecimal(sgstValue);
                debitStateTaxAmt -= cgstValue == DBNull.Value ? 0 : Convert.ToDecimal(cgstValue);
                debitIGSTAmt -= igstValue == DBNull.Value ? 0 : Convert.ToDecimal(igstValue);

                oSheet = (Microsoft.Office.Interop.Excel.Worksheet)oWB.Sheets["6 ITC availed"];
                oRng = oSheet.get_Range("A1", "I32");

                // Purchase tax for 6B, filtered by the two purchase series codes. Rows 8, 9 and
                // 10, columns E to G, hold the three 6B lines.
                dt = gstr9DA.GetData_GSTR9_6B_T(fromDate, toDate, seriesPurchase[0], seriesPurchase[1]);
                igstValue = dt.Compute("SUM(igst)", "");
                cgstValue = dt.Compute("SUM(cgst)", "");
                sgstValue = cgstValue;
                var CNigstValue = dtCrDrNote.Compute("SUM(igst)", "");
                var CNcgstValue = dtCrDrNote.Compute("SUM(cgst)", "");
                var CNsgstValue = CNcgstValue;
                // Net input credit is the purchase tax minus the note tax loaded into dtCrDrNote.
                // Purchases central 900 and notes central 150 put 750 in E8. A result can go
                // negative.
                oRng.Cells[8, 5] = (cgstValue == DBNull.Value ? 0 : Convert.ToDecimal(cgstValue)) - (CNcgstValue == DBNull.Value ? 0 : Convert.ToDecimal(CNcgstValue));
                oRng.Cells[8, 6] = (sgstValue == DBNull.Value ? 0 : Convert.ToDecimal(sgstValue)) - (CNsgstValue == DBNull.Value ? 0 : Convert.ToDecimal(CNsgstValue));
                oRng.Cells[8, 7] = (igstValue == DBNull.Value ? 0 : Convert.ToDecimal(igstValue)) - (CNigstValue == DBNull.Value ? 0 : Convert.ToDecimal(CNigstValue));

                // The 6B_C and 6B_E lines are written as they come, with no note deduction.
                dt = gstr9DA.GetData_GSTR9_6B_C(fromDate, toDate, seriesPurchase[0], seriesPurchase[1]);
                igstValue = dt.Compute("SUM(igst)", "");
                cgstValue = dt.Compute("SUM(cgst)", "");
                sgstValue = cgstValue;
                oRng.Cells[9, 5] = sgstValue == DBNull.Value ? 0 : Convert.ToDecimal(sgstValue);
                oRng.Cells[9, 6] = cgstValue == DBNull.Value ? 0 : Convert.ToDecimal(cgstValue);
                oRng.Cells[9, 7] = igstValue == DBNull.Value ? 0 : Convert.ToDecimal(igstValue);

                dt = gstr9DA.GetData_GSTR9_6B_E(fromDate, toDate, seriesPurchase[0], seriesPurchase[1]);
                igstValue = dt.Compute("SUM(igst)", "");
                cgstValue = dt.Compute("SUM(cgst)", "");
                sgstValue = cgstValue;
                oRng.Cells[10, 5] = sgstValue == DBNull.Value ? 0 : Convert.ToDecimal(sgstValue);
                oRng.Cells[10, 6] = cgstValue == DBNull.Value ? 0 : Convert.ToDecimal(cgstValue);
                oRng.Cells[10, 7] = igstValue == DBNull.Value ? 0 : Convert.ToDecimal(igstValue);

                oSheet = (Microsoft.Office.Interop.Excel.Worksheet)oWB.Sheets["9 Tax Paid"];
                oRng = oSheet.get_Range("A1", "K15");
                // Payable totals go to D7, D8 and D9 in the order central, integrated, state.
                oRng.Cells[7, 4] = debitCentralTaxAmt;
                oRng.Cells[8, 4] = debitIGSTAmt;
                oRng.Cells[9, 4] = debitStateTaxAmt;

                //===  17 HSN Outward
                var dtHSNSale = GetSaleHSNDataTable(fromDate, toDate);
                // Clone copies only the schema. In the default branch the variable is then simply
                // pointed at the sale table.
                var dtHSNOutward = dtHSNSale.Clone();
                if (!_adjustCNDNinHSN)
                {
                    dtHSNOutward = dtHSNSale;
                }
                else
                {
                    // Customer credit-note HSN rows have the same column layout as the sale rows,
                    // so Merge matches them up by column name.
                    var dtCreditCust = GetCreditNoteCustomerHSNDataTable(fromDate, toDate);
                    var dtHSNMerged = dtHSNSale.Clone();
                    dtHSNMerged.Merge(dtHSNSale);
                    dtHSNMerged.Merge(dtCreditCust);
                    // Each distinct combination of hsn, gst_rate, description and uqc becomes one
                    // output row.
                    var dtHSNKeys = (new System.Data.DataView(dtHSNMerged)).ToTable(true, "hsn", "gst_rate", "description", "uqc");
                    foreach (DataRow row in dtHSNKeys.Rows)
                    {
                        DataRow dr = dtHSNOutward.NewRow();
                        dr["hsn"] = row["hsn"];
                        dr["description"] = row["description"];
                        dr["uqc"] = row["uqc"];
                        // Totals start at zero and Concessional starts empty; the loop below adds
                        // every matching merged row.
                        dr["total_qty"] = 0;
                        dr["taxable_amt"] = 0;
                        dr["Concessional"] = "";
                        dr["gst_rate"] = row["gst_rate"];
                        dr["igst"] = 0;
                        dr["cgst"] = 0;
                        dr["sgst"] = 0;
                        dr["cess"] = 0;

                        // Every merged row with the same hsn and gst_rate is summed into the key
                        // row, with note values added exactly as the query returns them. Example:
                        // a sale row of 1000 taxable and a note row holding -200 for the same HSN
                        // and rate give 800.
                        DataRow[] rows = dtHSNMerged.Select("hsn='" + row["hsn"] + "' AND gst_rate=" + row["gst_rate"]);
                        foreach (var item in rows)
                        {
                            dr["total_qty"] = Convert.ToDecimal(dr["total_qty"]) + Convert.ToDecimal(item["total_qty"]);
                            dr["taxable_amt"] = Convert.ToDecimal(dr["taxable_amt"]) + Convert.ToDecimal(item["taxable_amt"]);
                            dr["igst"] = Convert.ToDecimal(dr["igst"]) + Convert.ToDecimal(item["igst"]);
                            dr["cgst"] = Convert.ToDecimal(dr["cgst"]) + Convert.ToDecimal(item["cgst"]);
                            dr["sgst"] = Convert.ToDecimal(dr["sgst"]) + Convert.ToDecimal(item["sgst"]);
                            dr["cess"] = Convert.ToDecimal(dr["cess"]) + Convert.ToDecimal(item["cess"]);
                        }
                        dtHSNOutward.Rows.Add(dr);
                    }
                }

                oSheet = (Microsoft.Office.Interop.Excel.Worksheet)oWB.Sheets["17 HSN Outward"];
                // Data row 0 goes to sheet row 6, and the eleven columns run from B to L. Cells
                // offsets from B6 reach past the one-column range.
                oRng = oSheet.get_Range("B6", "B" + (dtHSNOutward.Rows.Count + 10));
                for (int rowIndex = 0; rowIndex < dtHSNOutward.Rows.Count; rowIndex++)
                {
                    for (int col = 0; col < dtHSNOutward.Columns.Count; col++)
                    {
                        // The hsn value is trimmed and written as text; the other columns keep
                        // their own types.
                        if (col == 0)
                            oRng.Cells[rowIndex + 1, col + 1] = Convert.ToString(dtHSNOutward.Rows[rowIndex][col]).Trim();
                        else
                            oRng.Cells[rowIndex + 1, col + 1] = dtHSNOutward.Rows[rowIndex][col];
                    }
                }

                //===  18 HSN Inward
                var dtHSNPur = GetPurchaseHSNDataTable(fromDate, toDate);
                // Same merge as the outward block, with supplier debit-note rows in place of
                // customer credit notes.
                var dtHSNInward = dtHSNPur.Clone();
                if (!_adjustCNDNinHSN)
                {
                    dtHSNInward = dtHSNPur;
                }
                else
                {
                    var dtDebitSupp = GetDebitNoteSupplierHSNDataTable(fromDate, toDate);
                    var dtHSNMerged = dtHSNPur.Clone();
                    dtHSNMerged.Merge(dtHSNPur);
                    dtHSNMerged.Merge(dtDebitSupp);
                    var dtHSNKeys = (new System.Data.DataView(dtHSNMerged)).ToTable(true, "hsn", "gst_rate", "description", "uqc");
                    foreach (DataRow row in dtHSNKeys.Rows)
                    {
                        DataRow dr = dtHSNInward.NewRow();
                        dr["hsn"] = row["hsn"];
                        dr["description"] = row["description"];
                        dr["uqc"] = row["uqc"];
                        dr["total_qty"] = 0;
                        dr["taxable_amt"] = 0;
                        dr["Concessional"] = "";
                        dr["gst_rate"] = row["gst_rate"];
                        dr["igst"] = 0;
                        dr["cgst"] = 0;
                        dr["sgst"] = 0;
                        dr["cess"] = 0;

                        DataRow[] rows = dtHSNMerged.Select("hsn='" + row["hsn"] + "' AND gst_rate=" + row["gst_rate"]);
                        foreach (var item in rows)
                        {
                            dr["total_qty"] = Convert.ToDecimal(dr["total_qty"]) + Convert.ToDecimal(item["total_qty"]);
                            dr["taxable_amt"] = Convert.ToDecimal(dr["taxable_amt"]) + Convert.ToDecimal(item["taxable_amt"]);
                            dr["igst"] = Convert.ToDecimal(dr["igst"]) + Convert.ToDecimal(item["igst"]);
                            dr["cgst"] = Convert.ToDecimal(dr["cgst"]) + Convert.ToDecimal(item["cgst"]);
                            dr["sgst"] = Convert.ToDecimal(dr["sgst"]) + Convert.ToDecimal(item["sgst"]);
                            dr["cess"] = Convert.ToDecimal(dr["cess"]) + Convert.ToDecimal(item["cess"]);
                        }
                        dtHSNInward.Rows.Add(dr);
                    }
                }

                oSheet = (Microsoft.Office.Interop.Excel.Worksheet)oWB.Sheets["18 HSN Inward"];
                // Same layout as 17 HSN Outward: data starts at B6 and runs across columns B to L.
                oRng = oSheet.get_Range("B6", "B" + (dtHSNInward.Rows.Count + 10));
                for (int rowIndex = 0; rowIndex < dtHSNInward.Rows.Count; rowIndex++)
                {
                    for (int col = 0; col < dtHSNInward.Columns.Count; col++)
                    {
                        if (col == 0)
                            oRng.Cells[rowIndex + 1, col + 1] = Convert.ToString(dtHSNInward.Rows[rowIndex][col]).Trim();
                        else
                            oRng.Cells[rowIndex + 1, col + 1] = dtHSNInward.Rows[rowIndex][col];
                    }
                }

                // Shows the filled workbook to the user, who is left with it open in Excel.
                oXL.Visible = true;
                try
                {
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Can not save file" + Environment.NewLine + ex.Message);
                }
                try
                {
                    // Close must run on the UI thread, so it is queued there. Close() called from
                    // code also reports UserClosing, so excelLoaded must be true first or
                    // FormClosing would cancel the close.
                    this.BeginInvoke(new Action(() =>
                    {
                        excelLoaded = true;
                        Close();
                    }));
                }
                catch { }
                // Drops the local references to the Excel objects.
                oSheet = null;
                oWB = null;
                oXL = null;

                excelLoaded = true;
            }
            catch (Exception ex)
            {
                // HRESULT 0x80040154 is the COM class-not-registered code, and inside a
                // COMException it is reported as Excel not being installed. The search runs over
                // the full exception text, which includes any inner exceptions.
                if (Convert.ToString(ex).Contains("0x80040154") && Convert.ToString(ex).Contains(".COMException"))
                    MessageBox.Show("Microsoft Excel not installed on this computer.", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                else
                    MessageBox.Show(ex.ToString());

                // If Excel did start, it is made visible so the half-filled workbook is not left
                // in a hidden instance.
                if (oXL != null)
                    oXL.Visible = true;

                oSheet = null;
                oWB = null;
                oXL = null;

                // Closes the form on the UI thread once the error has been shown.
                this.BeginInvoke(new Action(() =>
                {
                    excelLoaded = true;
                    Close();
                }));
            }
        }

        /// <summary>
        /// Fills a different template layout, PartI to PartIV plus HSN_SALE and HSN_PURCHASE, then
        /// saves the workbook. Its figures come from invoice, note and purchase tables loaded in
        /// memory and split with Compute filter expressions. Threading and closing work as in
        /// ExportGSTR9.
        /// </summary>
        public void ExportGSTR9Old(string saveFilePath, UserInputParameters userInputParameters)
        {
            decimal debitCentralTaxAmt = 0, debitStateTaxAmt = 0, debitIGSTAmt = 0, creditCentralTaxAmt = 0, creditStateTaxAmt = 0, creditIGSTAmt = 0;
            Microsoft.Office.Interop.Excel.Application oXL = null;
            Microsoft.Office.Interop.Excel.Workbook oWB;
            Microsoft.Office.Interop.Excel._Worksheet oSheet;
            Microsoft.Office.Interop.Excel.Range oRng = null;
            try
            {
                string filePath = saveFilePath;
                DateTime fromDate = userInputParameters.Period.FromDate;
                DateTime toDate = userInputParameters.Period.ToDate;

                object misValue = System.Reflection.Missing.Value;
                oXL = new Microsoft.Office.Interop.Excel.Application();
                oXL.Visible = false;

                oWB = oXL.Workbooks.Open(filePath, misValue, false, misValue, misValue, misValue, true, misValue, misValue, misValue, misValue, misValue, false, misValue, misValue);
                // Manual calculation stops Excel from recalculating after every cell write.
                oXL.Calculation = Microsoft.Office.Interop.Excel.XlCalculation.xlCalculationManual;

                #region Global Data
                // All source rows are loaded once here and then split by the Compute filter
                // expressions below.
                var dtSale = new DataSetRetail.GSTWiseSaleInvoicesDataTable();
                (new PriroTro.DataSetRetailTableAdapters.GSTWiseSaleInvoicesTableAdapter()).FillByPeriod(dtSale, fromDate, toDate, seriesSale[0], seriesSale[1], seriesSale[2], seriesSale[3], seriesSale[4]);

                var dtCrNote = new DataSetRetail.CrDrNoteDataTable();
                (new PriroTro.DataSetRetailTableAdapters.CrDrNoteTableAdapter()).Fill_CreditNote(dtCrNote, fromDate, toDate);

                var dtPurchase = new DataSetRetail.ItemWisePurchaseDataTable();
                (new PriroTro.DataSetRetailTableAdapters.ItemWisePurchaseTableAdapter()).FillByPeriod(dtPurchase, fromDate, toDate, seriesPurchase[0], seriesPurchase[1]);

                var dtDrNote = new DataSetRetail.CrDrNoteDataTable();
                (new PriroTro.DataSetRetailTableAdapters.CrDrNoteTableAdapter()).Fill_DebitNote(dtDrNote, fromDate, toDate);
                #endregion

                oSheet = (Microsoft.Office.Interop.Excel.Worksheet)oWB.Sheets["PartI"];
                oRng = oSheet.get_Range("A1", "C10");
                oRng.Cells[4, 3] = Firm.FirmGSTIN;
                oRng.Cells[5, 3] = Firm.FirmName;
                // The year label goes to C3; only 2017 to 2019 are mapped here.
                if (Firm.FirmYear.Substring(0, 4) == "2017")
                    oRng.Cells[3, 3] = "2017-18";
                else if (Firm.FirmYear.Substring(0, 4) == "2018")
                    oRng.Cells[3, 3] = "2018-19";
                else if (Firm.FirmYear.Substring(0, 4) == "2019")
                    oRng.Cells[3, 3] = "2019-20";

                oSheet = (Microsoft.Office.Interop.Excel.Worksheet)oWB.Sheets["PartII"];
                oRng = oSheet.get_Range("A1", "G40");

                // Rows with an empty customer GSTIN and a non-zero rate go to row 6. tax_code 'C'
                // marks integrated tax and any other code counts as central tax, with state tax
                // equal to central.
                var taxableAmt2017 = dtSale.Compute("SUM(taxable_amount)", "customer_gstin='' AND gst_rate<>0");
                var igstValue2017 = dtSale.Compute("SUM(tax1_amt)", "customer_gstin='' AND tax_code='C' AND gst_rate<>0");
                var cgstValue2017 = dtSale.Compute("SUM(tax1_amt)", "customer_gstin='' AND tax_code<>'C' AND gst_rate<>0");
                var sgstValue2017 = cgstValue2017;
                oRng.Cells[6, 3] = taxableAmt2017 == DBNull.Value ? 0 : Convert.ToDecimal(taxableAmt2017);
                oRng.Cells[6, 4] = sgstValue2017 == DBNull.Value ? 0 : Convert.ToDecimal(sgstValue2017);
                oRng.Cells[6, 5] = cgstValue2017 == DBNull.Value ? 0 : Convert.ToDecimal(cgstValue2017);
                oRng.Cells[6, 6] = igstValue2017 == DBNull.Value ? 0 : Convert.ToDecimal(igstValue2017);
                debitCentralTaxAmt += sgstValue2017 == DBNull.Value ? 0 : Convert.ToDecimal(sgstValue2017);
                debitStateTaxAmt += cgstValue2017 == DBNull.Value ? 0 : Convert.ToDecimal(cgstValue2017);
                debitIGSTAmt += igstValue2017 == DBNull.Value ? 0 : Convert.ToDecimal(igstValue2017);

                // Rows that carry a customer GSTIN go to row 7, split by tax code the same way.
                var taxableAmtB2B = dtSale.Compute("SUM(taxable_amount)", "customer_gstin<>'' AND gst_rate<>0");
                var igstValueB2B = dtSale.Compute("SUM(tax1_amt)", "customer_gstin<>'' AND tax_code='C' AND gst_rate<>0");
                var cgstValueB2B = dtSale.Compute("SUM(tax1_amt)", "customer_gstin<>'' AND tax_code<>'C' AND gst_rate<>0");
                var sgstValueB2B = cgstValueB2B;
                oRng.Cells[7, 3] = taxableAmtB2B == DBNull.Value ? 0 : Convert.ToDecimal(taxableAmtB2B);
                oRng.Cells[7, 4] = sgstValueB2B == DBNull.Value ? 0 : Convert.ToDecimal(sgstValueB2B);
                oRng.Cells[7, 5] = cgstValueB2B == DBNull.Value ? 0 : Convert.ToDecimal(cgstValueB2B);
                oRng.Cells[7, 6] = igstValueB2B == DBNull.Value ? 0 : Convert.ToDecimal(igstValueB2B);
                debitCentralTaxAmt += sgstValueB2B == DBNull.Value ? 0 : Convert.ToDecimal(sgstValueB2B);
                debitStateTaxAmt += cgstValueB2B == DBNull.Value ? 0 : Convert.ToDecimal(cgstValueB2B);
                debitIGSTAmt += igstValueB2B == DBNull.Value ? 0 : Convert.ToDecimal(igstValueB2B);

                // Credit notes with a non-zero rate are written to row 14 and subtracted from the
                // payable totals.
                var crNoteTaxableAmt = dtCrNote.Compute("SUM(taxable_amt)", "gst_rate<>0");
                var igstCrNoteValue = dtCrNote.Compute("SUM(tax1_amt)", "tax_code='C' AND gst_rate<>0");
                var cgstCrNoteValue = dtCrNote.Compute("SUM(tax1_amt)", "tax_code<>'C' AND gst_rate<>0");
                var sgstCrNoteValue = cgstCrNoteValue;
                oRng.Cells[14, 3] = crNoteTaxableAmt == DBNull.Value ? 0 : Convert.ToDecimal(crNoteTaxableAmt);
                oRng.Cells[14, 4] = sgstCrNoteValue == DBNull.Value ? 0 : Convert.ToDecimal(sgstCrNoteValue);
                oRng.Cells[14, 5] = cgstCrNoteValue == DBNull.Value ? 0 : Convert.ToDecimal(cgstCrNoteValue);
                oRng.Cells[14, 6] = igstCrNoteValue == DBNull.Value ? 0 : Convert.ToDecimal(igstCrNoteValue);
                debitCentralTaxAmt -= sgstCrNoteValue == DBNull.Value ? 0 : Convert.ToDecimal(sgstCrNoteValue);
                debitStateTaxAmt -= cgstCrNoteValue == DBNull.Value ? 0 : Convert.ToDecimal(cgstCrNoteValue);
                debitIGSTAmt -= igstCrNoteValue == DBNull.Value ? 0 : Convert.ToDecimal(igstCrNoteValue);

                // Zero-rate sales and zero-rate credit notes are reported by taxable value only,
                // in rows 26 and 29.
                var exemptService = dtSale.Compute("SUM(taxable_amount)", "gst_rate=0");
                oRng.Cells[26, 3] = exemptService == DBNull.Value ? 0 : Convert.ToDecimal(exemptService);

                var crNoteExemptService = dtCrNote.Compute("SUM(taxable_amt)", "gst_rate=0");
                oRng.Cells[29, 3] = crNoteExemptService == DBNull.Value ? 0 : Convert.ToDecimal(crNoteExemptService);

                oSheet = (Microsoft.Office.Interop.Excel.Worksheet)oWB.Sheets["PartIII"];
                oRng = oSheet.get_Range("A1", "G60");

                // Net ITC in row 7 is purchase tax minus debit-note tax, for each tax head.
                var igstValuerc = dtPurchase.Compute("SUM(tax1_amt)", "tax_code='C' AND gst_rate<>0");
                var cgstValuerc = dtPurchase.Compute("SUM(tax1_amt)", "tax_code<>'C' AND gst_rate<>0");
                var sgstValuerc = cgstValuerc;
                var igstDrValue = dtDrNote.Compute("SUM(tax1_amt)", "tax_code='C' AND gst_rate<>0");
                var cgstDrValue = dtDrNote.Compute("SUM(tax1_amt)", "tax_code<>'C' AND gst_rate<>0");
                var sgstDrValue = cgstDrValue;
                oRng.Cells[7, 4] = (sgstValuerc == DBNull.Value ? 0 : Convert.ToDecimal(sgstValuerc)) - (sgstDrValue == DBNull.Value ? 0 : Convert.ToDecimal(sgstDrValue));
                oRng.Cells[7, 5] = (cgstValuerc == DBNull.Value ? 0 : Convert.ToDecimal(cgstValuerc)) - (cgstDrValue == DBNull.Value ? 0 : Convert.ToDecimal(cgstDrValue));
                oRng.Cells[7, 6] = (igstValuerc == DBNull.Value ? 0 : Convert.ToDecimal(igstValuerc)) - (igstDrValue == DBNull.Value ? 0 : Convert.ToDecimal(igstDrValue));
                creditCentralTaxAmt = (sgstValuerc == DBNull.Value ? 0 : Convert.ToDecimal(sgstValuerc)) - (sgstDrValue == DBNull.Value ? 0 : Convert.ToDecimal(sgstDrValue));
                creditStateTaxAmt = (cgstValuerc == DBNull.Value ? 0 : Convert.ToDecimal(cgstValuerc)) - (cgstDrValue == DBNull.Value ? 0 : Convert.ToDecimal(cgstDrValue));
                creditIGSTAmt = (igstValuerc == DBNull.Value ? 0 : Convert.ToDecimal(igstValuerc)) - (igstDrValue == DBNull.Value ? 0 : Convert.ToDecimal(igstDrValue));



                oSheet = (Microsoft.Office.Interop.Excel.Worksheet)oWB.Sheets["PartIV"];
                oRng = oSheet.get_Range("A1", "H15");
                // Payable totals go to C5, C6 and C7 in the order central, integrated, state.
                oRng.Cells[5, 3] = debitCentralTaxAmt;
                oRng.Cells[6, 3] = debitIGSTAmt;
                oRng.Cells[7, 3] = debitStateTaxAmt;

                var dtHSN = GetSaleHSNDataTable(fromDate, toDate);

                oSheet = (Microsoft.Office.Interop.Excel.Worksheet)oWB.Sheets["HSN_SALE"];
                // HSN rows start at A5, with columns in the helper's order; these rows are not
                // merged with notes and not trimmed.
                oRng = oSheet.get_Range("A5", "A" + (dtHSN.Rows.Count + 6));
                for (int rowIndex = 0; rowIndex < dtHSN.Rows.Count; rowIndex++)
                {
                    for (int col = 0; col < dtHSN.Columns.Count; col++)
                    {
                        oRng.Cells[rowIndex + 1, col + 1] = dtHSN.Rows[rowIndex][col];
                    }
                }

                var dtHSNPur = GetPurchaseHSNDataTable(fromDate, toDate);

                oSheet = (Microsoft.Office.Interop.Excel.Worksheet)oWB.Sheets["HSN_PURCHASE"];
                oRng = oSheet.get_Range("A5", "A" + (dtHSNPur.Rows.Count + 6));
                for (int rowIndex = 0; rowIndex < dtHSNPur.Rows.Count; rowIndex++)
                {
                    for (int col = 0; col < dtHSNPur.Columns.Count; col++)
                    {
                        oRng.Cells[rowIndex + 1, col + 1] = dtHSNPur.Rows[rowIndex][col];
                    }
                }

                oXL.Visible = true;
                try
                {
                    // Saves over the opened file. A save failure is reported, but the form still
                    // closes afterwards.
                    oXL.ActiveWorkbook.Save();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Can not save file" + Environment.NewLine + ex.Message);
                }
                try
                {
                    this.BeginInvoke(new Action(() =>
                    {
                        excelLoaded = true;
                        Close();
                    }));
                }
                catch { }
                oSheet = null;
                oWB = null;
                oXL = null;

                excelLoaded = true;
            }
            catch (Exception ex)
            {
                if (Convert.ToString(ex).Contains("0x80040154") && Convert.ToString(ex).Contains(".COMException"))
                    MessageBox.Show("Microsoft Excel not installed on this computer.", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                else
                    MessageBox.Show(ex.ToString());

                if (oXL != null)
                    oXL.Visible = true;

                oSheet = null;
                oWB = null;
                oXL = null;

                this.BeginInvoke(new Action(() =>
                {
                    excelLoaded = true;
                    Close();
                }));
            }
        }

        /// <summary>
        /// Loads sale HSN totals per HSN and GST rate for the five sale series. It returns them
        /// projected into the eleven columns the HSN sheets expect, in that order.
        /// </summary>
        private DataTable GetSaleHSNDataTable(DateTime fromDate, DateTime toDate)
        {
            var dtProduct = new DataSetRetail.GSTR1ExcelDataTable();
            new DataSetRetailTableAdapters.GSTR1ExcelTableAdapter().Fill_GSTR1_HSN_GSTWise(dtProduct, fromDate, toDate, seriesSale[0], seriesSale[1], seriesSale[2], seriesSale[3], seriesSale[4]);

            if (_calcGSTonTotalTaxable)
            {
                // to calculate the taxable, igst and cgst, sgst value based on item taxable value, because taxable value will be in rupee, not in paisa.
                foreach (DataRow row in dtProduct.Rows)
                {
                    // Integrated tax comes from central_taxable at the full rate, and central tax
                    // from state_taxable at half the rate, both rounded to two places; state tax
                    // copies central. Example: state_taxable 1000 at 18% gives 1000*9/100 = 90.00
                    // each for central and state.
                    row["igst"] = Math.Round((Convert.ToDecimal(row["central_taxable"]) * Convert.ToDecimal(row["gst_rate"])) / 100, 2);
                    row["cgst"] = Math.Round((Convert.ToDecimal(row["state_taxable"]) * (Convert.ToDecimal(row["gst_rate"]) / 2) / 100), 2);
                    row["sgst"] = row["cgst"];
                }
            }

            // Added as an empty column so that the projection below includes concessional.
            dtProduct.Columns.Add("concessional", typeof(string));

            // ToTable(false, …) keeps duplicate rows and drops every column that is not named,
            // such as central_taxable and state_taxable.
            return (new System.Data.DataView(dtProduct)).ToTable(false, "hsn", "description", "uqc",
                    "total_qty", "taxable_amt", "concessional", "gst_rate",
                    "igst", "cgst", "sgst", "cess");
        }

        /// <summary>
        /// Same shape as GetSaleHSNDataTable, but built from customer credit notes with no series
        /// filter. It is called only when CN/DN adjustment is on.
        /// </summary>
        private DataTable GetCreditNoteCustomerHSNDataTable(DateTime fromDate, DateTime toDate)
        {
            var dtProduct = new DataSetRetail.GSTR1ExcelDataTable();
            new DataSetRetailTableAdapters.GSTR1ExcelTableAdapter().Fill_GSTR1_HSN_CN_Cust_GSTWise(dtProduct, fromDate, toDate);

            if (_calcGSTonTotalTaxable)
            {
                // to calculate the taxable, igst and cgst, sgst value based on item taxable value, because taxable value will be in rupee, not in paisa.
                foreach (DataRow row in dtProduct.Rows)
                {
                    row["igst"] = Math.Round((Convert.ToDecimal(row["central_taxable"]) * Convert.ToDecimal(row["gst_rate"])) / 100, 2);
                    row["cgst"] = Math.Round((Convert.ToDecimal(row["state_taxable"]) * (Convert.ToDecimal(row["gst_rate"]) / 2) / 100), 2);
                    row["sgst"] = row["cgst"];
                }
            }

            dtProduct.Columns.Add("concessional", typeof(string));

            return (new System.Data.DataView(dtProduct)).ToTable(false, "hsn", "description", "uqc",
                    "total_qty", "taxable_amt", "concessional", "gst_rate",
                    "igst", "cgst", "sgst", "cess");
        }

        /// <summary>
        /// Purchase-side HSN totals for the two purchase series. Description and Concessional are
        /// capitalised here, but DataTable column lookup ignores case, so callers using lower-case
        /// names still find them.
        /// </summary>
        private DataTable GetPurchaseHSNDataTable(DateTime fromDate, DateTime toDate)
        {
            var dtProduct = new DataSetRetail.GSTR2ExcelDataTable();
            new DataSetRetailTableAdapters.GSTR2ExcelTableAdapter().Fill_GSTR2_HSN_GSTWise(dtProduct, fromDate, toDate, seriesPurchase[0], seriesPurchase[1]);

            if (_calcGSTonTotalTaxable)
            {
                // to calculate the taxable, igst and cgst, sgst value based on item taxable value, because taxable value will be in rupee, not in paisa.
                foreach (DataRow row in dtProduct.Rows)
                {
                    row["igst"] = Math.Round((Convert.ToDecimal(row["central_taxable"]) * Convert.ToDecimal(row["gst_rate"])) / 100, 2);
                    row["cgst"] = Math.Round((Convert.ToDecimal(row["state_taxable"]) * (Convert.ToDecimal(row["gst_rate"]) / 2) / 100), 2);
                    row["sgst"] = row["cgst"];
                }
            }

            dtProduct.Columns.Add("Concessional", typeof(string));

            return (new System.Data.DataView(dtProduct)).ToTable(false, "hsn", "Description", "uqc",
                    "total_qty", "taxable_amt", "Concessional", "gst_rate",
                    "igst", "cgst", "sgst", "cess");
        }

        /// <summary>
        /// Supplier debit-note HSN rows in the same eleven-column layout, merged into the inward
        /// list when CN/DN adjustment is on.
        /// </summary>
        private DataTable GetDebitNoteSupplierHSNDataTable(DateTime fromDate, DateTime toDate)
        {
            var dtProduct = new DataSetRetail.GSTR2ExcelDataTable();
            new DataSetRetailTableAdapters.GSTR2ExcelTableAdapter().Fill_GSTR2_HSN_DN_Supp_GSTWise(dtProduct, fromDate, toDate);

            if (_calcGSTonTotalTaxable)
            {
                // to calculate the taxable, igst and cgst, sgst value based on item taxable value, because taxable value will be in rupee, not in paisa.
                foreach (DataRow row in dtProduct.Rows)
                {
                    row["igst"] = Math.Round((Convert.ToDecimal(row["central_taxable"]) * Convert.ToDecimal(row["gst_rate"])) / 100, 2);
                    row["cgst"] = Math.Round((Convert.ToDecimal(row["state_taxable"]) * (Convert.ToDecimal(row["gst_rate"]) / 2) / 100), 2);
                    row["sgst"] = row["cgst"];
                }
            }

            dtProduct.Columns.Add("concessional", typeof(string));

            return (new System.Data.DataView(dtProduct)).ToTable(false, "hsn", "description", "uqc",
                    "total_qty", "taxable_amt", "concessional", "gst_rate",
                    "igst", "cgst", "sgst", "cess");
        }

        /// <summary>
        /// Stops the user from closing the wait form while the export runs. Example: a close click
        /// two minutes after Shown is cancelled, but it goes through once excelLoaded is set or
        /// three minutes have passed. Other close reasons, such as Windows shutting down, are never
        /// blocked.
        /// </summary>
        private void GSTR9ExcelExportUI_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                if (excelLoaded == true || (DateTime.Now - startDateTime) > new TimeSpan(0, 3, 0))
                    return;
                e.Cancel = true;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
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
        /// Designer layout: a one-column table holding the title label, the wait label and a
        /// marquee progress bar. The form is centred on screen with no minimise or maximise box and
        /// no taskbar entry. This method also wires up the Shown and FormClosing handlers that
        /// drive the export.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GSTR9ExcelExportUI));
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
            this.tableLayoutPanel1.TabIndex = 2;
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
            this.label1.Text = "Preparing GSTR-9 Excel";
            // 
            // GSTR9ExcelExportUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(632, 153);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GSTR9ExcelExportUI";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GSTR9ExcelExportUI_FormClosing);
            this.Shown += new System.EventHandler(this.GSTR9ExcelExportUI_Shown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
