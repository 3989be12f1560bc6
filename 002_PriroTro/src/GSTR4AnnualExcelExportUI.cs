/*
 * Runs a GSTR-4 annual export behind a small "please wait" form, writing either into an Excel
 * workbook or a JSON file. The Shown handler starts ExportGSTR4 or ExportGSTR4JSON on a background
 * task, chosen by _gstr4FileType. Both paths read purchase B2B rows through GetB2BAnnualDataTable
 * and sale turnovers through GetTaxableTurnover and GetNonTaxableTurnover. Those queries are
 * filtered by the series letters the constructors copy into seriesSale and seriesPurchase. Every
 * exit path sets excelLoaded and closes the form through BeginInvoke. Setting the flag first
 * matters because FormClosing blocks user-type closes while it is false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using Json = Newtonsoft.Json;
using JsonLinq = Newtonsoft.Json.Linq;

namespace PriroTro
{
    /// <summary>
    /// A modal progress form whose only work is the export started from its Shown event; the
    /// constructor arguments are stored in fields until then.
    /// </summary>
    public class GSTR4AnnualExcelExportUI : Form
    {
        /// <summary>
        /// Target path: the Excel template opened and saved in place, or the JSON file that is
        /// written.
        /// </summary>
        string savePath;
        UserInputParameters userInput;
        /// <summary>
        /// Set when the export task starts; FormClosing measures its three-minute lock from here.
        /// </summary>
        DateTime startDateTime;
        #region ui-events

        /// <summary>
        /// Excel-mode constructor; _gstr4FileType keeps its "EXCEL" default.
        /// </summary>
        public GSTR4AnnualExcelExportUI(string saveFilePath, UserInputParameters userInputParameters)
        {
            InitializeComponent();
            savePath = saveFilePath;
            userInput = userInputParameters;
            // Character n of Firm.SaleSeries goes into slot n, and a whitespace character leaves
            // that slot's " " default. Example: "A C" gives "A", " ", "C", " ", " ".
            int n = 0;
            foreach (char ch in Firm.SaleSeries.ToCharArray())
            {
                if (!string.IsNullOrWhiteSpace(Convert.ToString(ch)))
                    seriesSale[n] = Convert.ToString(ch);
                n++;
            }
            n = 0;
            // Same copy for purchase series, but the loop stops after two characters because
            // seriesPurchase has two slots.
            foreach (char ch in Firm.PurchaseSeries.ToCharArray())
            {
                if (!string.IsNullOrWhiteSpace(Convert.ToString(ch)))
                    seriesPurchase[n] = Convert.ToString(ch);
                n++;
                if (n >= 2)
                    break;
            }
        }
        /// <summary>
        /// Same as the other constructor, but it records the file type; only the exact string
        /// "JSON" selects the JSON export and changes the heading text.
        /// </summary>
        public GSTR4AnnualExcelExportUI(string gstr4FileType, string saveFilePath, UserInputParameters userInputParameters)
        {
            InitializeComponent();
            savePath = saveFilePath;
            userInput = userInputParameters;
            _gstr4FileType = gstr4FileType;
            if (_gstr4FileType == "JSON")
                label1.Text = "Preparing GSTR-4 JSON";
            int n = 0;
            foreach (char ch in Firm.SaleSeries.ToCharArray())
            {
                if (!string.IsNullOrWhiteSpace(Convert.ToString(ch)))
                    seriesSale[n] = Convert.ToString(ch);
                n++;
            }
            n = 0;
            foreach (char ch in Firm.PurchaseSeries.ToCharArray())
            {
                if (!string.IsNullOrWhiteSpace(Convert.ToString(ch)))
                    seriesPurchase[n] = Convert.ToString(ch);
                n++;
                if (n >= 2)
                    break;
            }
        }          
        #endregion
        # region custom methods

        // excel loaded flag: used for waiting until excel is loaded
        bool excelLoaded = false;

        /// <summary>
        /// Five sale-series filters passed to the turnover queries; unset slots stay as a single
        /// space.
        /// </summary>
        private string[] seriesSale = new string[5] { " ", " ", " " , " ", " "};
        /// <summary>
        /// Two purchase-series filters passed to the B2B query.
        /// </summary>
        private string[] seriesPurchase = new string[2] { " ", " " };
        private string _gstr4FileType = "EXCEL";

        /// <summary>
        /// Credit-note totals subtracted from the turnovers in the JSON txos section; they start at
        /// zero.
        /// </summary>
        private decimal _custTaxableCNTotal = 0, _custNonTaxableCNTotal = 0;
        private void GSTR4AnnualExcelExportUI_Shown(object sender, EventArgs e)
        {
            try
            {
                // Recorded before the task starts so the close lock in FormClosing counts from the
                // start of the export.
                startDateTime = DateTime.Now;
                if (_gstr4FileType == "JSON")
                    Task.Factory.StartNew(() => ExportGSTR4JSON(savePath, userInput));
                else
                    Task.Factory.StartNew(() => ExportGSTR4(savePath, userInput));
            }
            catch (Exception E)
            {
                MessageBox.Show(E.ToString());
            }
        }
        /// <summary>
        /// Opens the workbook at saveFilePath hidden, fills the Home, 4A. B2B and 6. Inward outward
        /// supplies sheets, shows Excel and saves. On success Excel is left open and visible and is
        /// not quit.
        /// </summary>
        public void ExportGSTR4(string saveFilePath, UserInputParameters userInputParameters)
        {
            Excel.Application oXL = null;
            Excel.Workbook workBook = null;
            Excel.Worksheet wsh;
            Excel.Range cells = null;
            try
            {
                string templatePath = saveFilePath;
                DateTime fromDate = userInputParameters.Period.FromDate;
                DateTime toDate = userInputParameters.Period.ToDate;
                object oMissing = System.Reflection.Missing.Value;
                oXL = new Excel.Application();
                oXL.Visible = false;
                // Opens the template writable, with later arguments left as Missing.Value so Excel
                // uses its defaults for them.
                workBook = oXL.Workbooks.Open(templatePath, oMissing, false, oMissing, oMissing, oMissing, true, oMissing, oMissing, oMissing, oMissing, oMissing, false, oMissing, oMissing);
                // Manual calculation stops Excel from recalculating after every single cell write
                // below.
                oXL.Calculation = Excel.XlCalculation.xlCalculationManual;
                wsh = workBook.Sheets["Home"];
                cells = wsh.get_Range("B7", "B7");
                cells.Cells[1, 1] = Firm.FirmGSTIN;

                //4-B2B
                System.Data.DataTable dtB2B = GetB2BAnnualDataTable(fromDate, toDate);
                wsh = workBook.Sheets["4A. B2B"];
                // Cells below are addressed relative to B7, so Cells[1,1] is B7 and row iRows+1,
                // column iCol+1 maps table column 0 to column B.
                cells = wsh.get_Range("B7", "B" + (dtB2B.Rows.Count + 7));
                for (int iRows = 0; iRows < dtB2B.Rows.Count; iRows++)
                {
                    for (int iCol = 0; iCol < dtB2B.Columns.Count; iCol++)
                    {
                        // Columns 5 to 7 are skipped but still counted, so later columns keep
                        // their positions and the skipped cells keep whatever the template holds.
                        if (iCol == 5 || iCol == 6 || iCol == 7)
                            continue;
                        cells.Cells[iRows + 1, iCol + 1] = dtB2B.Rows[iRows][iCol];
                    }
                }
                wsh = workBook.Sheets["6. Inward outward supplies"];
                cells = wsh.get_Range("E7", "E7");
                // Turnover is written as text. A failed query stops the export with its error.
                cells.Cells[1, 1] = Convert.ToString(GetNonTaxableTurnover(fromDate, toDate));
                cells = wsh.get_Range("E8", "E8");
                cells.Cells[1, 1] = Convert.ToString(GetTaxableTurnover(fromDate, toDate));

                // Made visible only after all writes, so the user sees the filled workbook.
                oXL.Visible = true;

                try
                {
                    oXL.ActiveWorkbook.Save();
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show("Can not save file" + Environment.NewLine + ex.Message);
                }

                try
                {
                    // Posted to the UI thread because Close must run there. excelLoaded is set
                    // inside the lambda first, because Form.Close reports CloseReason.UserClosing
                    // and FormClosing would otherwise cancel it.
                    this.BeginInvoke(new Action(() => 
                    {
                        excelLoaded = true;
                        Close();
                    }));
                }
                catch { }
                wsh = null;
                workBook = null;
                oXL = null;
                excelLoaded = true;
                return;
            }
            catch (Exception ex)
            {
                // When both substrings appear in the exception text, a "not installed" notice is
                // shown instead of the full exception.
                if (Convert.ToString(ex).Contains("0x80040154") && Convert.ToString(ex).Contains(".COMException"))
                    System.Windows.Forms.MessageBox.Show("Microsoft Excel not installed on this computer.", "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                else
                    System.Windows.Forms.MessageBox.Show(ex.ToString());
                // On failure the workbook is closed without saving and Excel is quit, unlike the
                // success path.
                if (workBook != null) workBook.Close(false);
                if (oXL != null) oXL.Quit();
                wsh = null;
                workBook = null;
                oXL = null;
                this.BeginInvoke(new Action(() =>
                {
                    excelLoaded = true;
                    Close();
                }));
                return;
            }
        }

        /// <summary>
        /// Fills purchase B2B rows, including debit notes, for the period and the first two
        /// purchase series; the period is passed twice to the adapter's query.
        /// </summary>
        internal DataTable GetB2BAnnualDataTable(DateTime fromDate, DateTime toDate)
        {
            DataSetRetail.GSTR4_Annual_PurchaseDataTable dt = new DataSetRetail.GSTR4_Annual_PurchaseDataTable();
            DataSetRetailTableAdapters.GSTR4_Annual_PurchaseTableAdapter tAdp = new DataSetRetailTableAdapters.GSTR4_Annual_PurchaseTableAdapter();

            tAdp.Fill_B2B_Inc_DebitNote(dt, fromDate, toDate, seriesPurchase[0], seriesPurchase[1], fromDate, toDate);

            foreach (DataRow dr in dt.Rows)
            {
                // Every row gets the firm's own POS. The JSON export later takes the first two
                // characters of this value as the invoice pos.
                dr["POS"] = Firm.FirmPOS;
                // Supply type compares the supplier GSTIN's first two characters with the firm
                // state code. Example: supplier "27…" with firm code "27" gives Intra-State. A
                // GSTIN shorter than two characters throws here.
                dr["supply_type"] = (Firm.FirmStateCode == Convert.ToString(dr["supplier_gstin"]).Substring(0, 2)) ? "Intra-State" : "Inter-State";
            }
            // Marks the edits above as unchanged so the table carries no pending row changes.
            dt.AcceptChanges();
            return dt;
        }

        /// <summary>
        /// Returns total_value from the first result row, rounded by neither the query nor this
        /// method. An empty result or DBNull gives 0.
        /// </summary>
        internal decimal GetTaxableTurnover(DateTime fromDate, DateTime toDate)
        {
            try
            {
                DataSetRetail.GSTR4_SaleDataTable dt = new DataSetRetail.GSTR4_SaleDataTable();
                DataSetRetailTableAdapters.GSTR4_SaleTableAdapter tAdp = new DataSetRetailTableAdapters.GSTR4_SaleTableAdapter();
                tAdp.Fill_TaxableTurnover(dt, fromDate, toDate, seriesSale[0], seriesSale[1], seriesSale[2], seriesSale[3], seriesSale[4]);
                decimal result = 0;

                if (dt != null && dt.Rows.Count > 0 && dt.Rows[0]["total_value"] != DBNull.Value)
                    result = Convert.ToDecimal(dt.Rows[0]["total_value"]);
                return result;
            }
            catch (Exception ex)
            {
                // The message is shown and the exception rethrown, so the calling export's own
                // catch also reports it and closes the form.
                System.Windows.Forms.MessageBox.Show(ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Same pattern as GetTaxableTurnover, using the non-taxable turnover query.
        /// </summary>
        internal decimal GetNonTaxableTurnover(DateTime fromDate, DateTime toDate)
        {
            try
            {
                DataSetRetail.GSTR4_SaleDataTable dt = new DataSetRetail.GSTR4_SaleDataTable();
                DataSetRetailTableAdapters.GSTR4_SaleTableAdapter tAdp = new DataSetRetailTableAdapters.GSTR4_SaleTableAdapter();
                tAdp.Fill_NonTaxableTurnover(dt, fromDate, toDate, seriesSale[0], seriesSale[1], seriesSale[2], seriesSale[3], seriesSale[4]);
                decimal result = 0;

                if (dt != null && dt.Rows.Count > 0 && dt.Rows[0]["total_value"] != DBNull.Value)
                    result = Convert.ToDecimal(dt.Rows[0]["total_value"]);
                return result;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
                throw;
            }
        }
        #endregion

        #region form and control events
        /// <summary>
        /// Blocks user-type closes while the export is unfinished, for up to three minutes after
        /// startDateTime. After that, or once excelLoaded is true, closing proceeds.
        /// </summary>
        private void GSTR4AnnualExcelExportUI_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                if (!excelLoaded && DateTime.Now - startDateTime <= new TimeSpan(0, 3, 0))
                {
                    e.Cancel = true;
                    return;
                }
            }
        }
        #endregion

        /// <summary>
        /// Builds the GSTR4 object from B2B purchases grouped by supplier and then invoice, adds a
        /// txos section from turnovers, serializes it with Json.NET and writes it to saveFilePath.
        /// Any validation failure shows a warning, closes the form and returns before any file is
        /// written.
        /// </summary>
        public void ExportGSTR4JSON(string saveFilePath, UserInputParameters userInputParameters)
        {
            try
            {
                DateTime fromDate = userInputParameters.Period.FromDate;
                DateTime toDate = userInputParameters.Period.ToDate;
                DataTable dtB2B = GetB2BAnnualDataTable(fromDate, toDate);

                DataObjectsGSTR4.GSTR4 oGSTR4;
                List<DataObjectsGSTR4.b2b> listGSTR4b2b = new List<DataObjectsGSTR4.b2b>();
                DataObjectsGSTR4.b2b oGSTR4b2b;

                List<DataObjectsGSTR4.inv> listGSTR4inv;
                DataObjectsGSTR4.inv oGSTR4inv;

                List<DataObjectsGSTR4.itms> listGSTR4itms;
                DataObjectsGSTR4.itms oitms;
                DataObjectsGSTR4.itm_det oitm_det;

                // One row per distinct supplier GSTIN; each becomes one b2b entry.
                DataTable dtDistinctSupplierGSTIN = new DataView(dtB2B).ToTable(true, "supplier_gstin");

                foreach (DataRow drDtpurch in dtDistinctSupplierGSTIN.Rows)
                {
                    listGSTR4inv = new List<DataObjectsGSTR4.inv>();

                    // Single quotes are doubled because the GSTIN is embedded in a
                    // DataTable.Select filter string. Distinct invoice number, date, value and pos
                    // give one row per invoice.
                    DataTable dtDistinctB2BPurchase = (new DataView(dtB2B.Select("supplier_gstin='" + Convert.ToString(drDtpurch["supplier_gstin"]).Replace("'", "''") + "'").CopyToDataTable()).ToTable(true, "purch_invoice_no", "invoice_date", "purch_invoice_value", "pos"));

                    foreach (DataRow drPurch in dtDistinctB2BPurchase.Rows)
                    {
                        listGSTR4itms = new List<DataObjectsGSTR4.itms>();

                        // All line rows of this supplier's invoice; each becomes one numbered
                        // item.
                        DataTable dt = dtB2B.Select("supplier_gstin='" + Convert.ToString(drDtpurch["supplier_gstin"]).Replace("'", "''") + "' AND purch_invoice_no='" + Convert.ToString(drPurch["purch_invoice_no"]).Replace("'", "''") + "'").CopyToDataTable();

                        // Item numbers restart at 1 for every invoice.
                        int n = 1;
                        foreach (DataRow dr in dt.Rows)
                        {
                            oitm_det = new DataObjectsGSTR4.itm_det();
                            oitm_det.txval = Math.Round(Convert.ToDecimal(dr["taxable_amt"]), 2);
                            oitm_det.rt = Convert.ToInt32(dr["gst_rate"]);
                            // drPurch["pos"] always holds Firm.FirmPOS (set in
                            // GetB2BAnnualDataTable), so the supplier's state (the first two
                            // characters of its GSTIN) is compared with the firm's state code.
                            // Example: rate 18 on 1000.00 gives iamt 180.00 if they differ, else
                            // camt = samt = 90.00.
                            if (Convert.ToString(drDtpurch["supplier_gstin"]).Substring(0, 2) != Firm.FirmStateCode)
                            {
                                oitm_det.iamt = Math.Round(Convert.ToDecimal(oitm_det.rt) * oitm_det.txval / 100, 2);
                            }
                            else
                            {
                                oitm_det.camt = Math.Round((Convert.ToDecimal(oitm_det.rt) / 2) * oitm_det.txval / 100, 2);
                                oitm_det.samt = oitm_det.camt;
                            }
                            oitm_det.csamt = Math.Round(Convert.ToDecimal(dr["cess"]), 2);
                            oitms = new DataObjectsGSTR4.itms();
                            oitms.num = n;
                            oitms.itm_det = oitm_det;
                            listGSTR4itms.Add(oitms);
                            n++;
                        }

                        oGSTR4inv = new DataObjectsGSTR4.inv();
                        oGSTR4inv.inum = Convert.ToString(drPurch["purch_invoice_no"]).Trim();

                        // Checked after the items are built but before the invoice is added; one
                        // bad number stops the whole export.
                        if (!IsInvoiceNoValid(oGSTR4inv.inum))
                        {
                            System.Windows.Forms.MessageBox.Show("INVALID INVOICE NO: [" + oGSTR4inv.inum + "]" +
                                                                "\n\nAllowed characters: [alphabet], [numeric] and symbols: [/] [-]", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            this.BeginInvoke(new Action(() =>
                            {
                                excelLoaded = true;
                                Close();
                            }));
                            return;
                        }

                        oGSTR4inv.idt = Convert.ToString(drPurch["invoice_date"]);

                        // The date is taken as whatever string the column converts to; only blank
                        // or whitespace is rejected.
                        if (string.IsNullOrWhiteSpace(oGSTR4inv.idt))
                        {
                            System.Windows.Forms.MessageBox.Show("CHECK INVOICE DATE OF PURCHASE INVOICE NO: \n[" + oGSTR4inv.inum, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            this.BeginInvoke(new Action(() =>
                            {
                                excelLoaded = true;
                                Close();
                            }));
                            return;
                        }

                        oGSTR4inv.val = Math.Round(Convert.ToDecimal(drPurch["purch_invoice_value"]), 2);
                        oGSTR4inv.pos = Convert.ToString(drPurch["pos"]).Substring(0, 2);
                        // Every invoice is written as non-reverse-charge, type "R", flag "A".
                        oGSTR4inv.rchrg = "N";

                        oGSTR4inv.inv_typ = "R";
                        oGSTR4inv.flag = "A";
                        oGSTR4inv.itms = listGSTR4itms;
                        listGSTR4inv.Add(oGSTR4inv);
                    }
                    oGSTR4b2b = new DataObjectsGSTR4.b2b();
                    oGSTR4b2b.ctin = Convert.ToString(drDtpurch["supplier_gstin"]).Trim();
                    // Supplier GSTIN validity is checked only after all of that supplier's
                    // invoices have been built.
                    if (!GSTINValidation.IsGSTINValid(oGSTR4b2b.ctin))
                    {
                        MessageBox.Show("INVALID GSTIN: \n[" + oGSTR4b2b.ctin + "]" + "\n\nCorrect all supplier GSTINs before generating JSON.", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.BeginInvoke(new Action(() =>
                        {
                            excelLoaded = true;
                            Close();
                        }));
                        return;
                    }

                    // A supplier GSTIN equal to the firm's own GSTIN is rejected.
                    if (oGSTR4b2b.ctin == Firm.FirmGSTIN)
                    {
                        MessageBox.Show("INVALID GSTIN: \n[" + oGSTR4b2b.ctin + "]" + "\n\nSupplier GSTIN can not be same as your GSTIN.", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.BeginInvoke(new Action(() =>
                        {
                            excelLoaded = true;
                            Close();
                        }));
                        return;
                    }

                    oGSTR4b2b.inv = listGSTR4inv;
                    listGSTR4b2b.Add(oGSTR4b2b);
                }

                #region CREATING txos
                // Each turnover query shows and rethrows its own error, which the outer catch then
                // reports again.
                decimal nonTaxableTurnover = (Math.Round(GetNonTaxableTurnover(fromDate, toDate), 2));
                decimal taxableTurnover = (Math.Round(GetTaxableTurnover(fromDate, toDate), 2));

                // Tax is 0.5% of taxable turnover net of credit notes, rounded to 2 places and
                // booked in full to both samt and camt. Example: 200000.00 with no credit notes
                // gives 1000.00.
                decimal taxPayable = Math.Round(0.5m * (taxableTurnover - _custTaxableCNTotal) / 100, 2);

                DataObjectsGSTR4.txos otxos = new DataObjectsGSTR4.txos();

                List<DataObjectsGSTR4.txos_itms> listitms = new List<DataObjectsGSTR4.txos_itms>();
                DataObjectsGSTR4.txos_itms otxosItm = new DataObjectsGSTR4.txos_itms();

                // First txos item: rate 0 with net non-taxable turnover and no tax.
                otxosItm.rt = 0;
                otxosItm.trnovr = nonTaxableTurnover - _custNonTaxableCNTotal;
                otxosItm.samt = decimal.Zero;
                otxosItm.camt = decimal.Zero;

                listitms.Add(otxosItm);

                otxosItm = new DataObjectsGSTR4.txos_itms();

                // Second txos item: rate 1 with net taxable turnover; samt and camt both carry
                // taxPayable.
                otxosItm.rt = 1;
                otxosItm.trnovr = taxableTurnover - _custTaxableCNTotal;
                otxosItm.samt = taxPayable;
                otxosItm.camt = otxosItm.samt;

                listitms.Add(otxosItm);

                otxos.itms = listitms;
                #endregion

                #region CREATING GSTR4 JSON
                oGSTR4 = new DataObjectsGSTR4.GSTR4();
                oGSTR4.gstin = Firm.FirmGSTIN;
                if (!GSTINValidation.IsGSTINValid(oGSTR4.gstin))
                {
                    MessageBox.Show("Your GSTIN is invalid: [" + Firm.FirmGSTIN + "]", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.BeginInvoke(new Action(() =>
                    {
                        excelLoaded = true;
                        Close();
                    }));
                    return;
                }
                // Return period is toDate as month then four-digit year, so a March end date gives
                // "03" followed by the year.
                oGSTR4.fp = toDate.ToString("MMyyyy");
                oGSTR4.version = "3.2";
                oGSTR4.hash = "GSTR4_HASH_VALUE_V3.2";

                oGSTR4.b2b = listGSTR4b2b;
                oGSTR4.txos = otxos;

                string jsonString = Json.JsonConvert.SerializeObject(oGSTR4);
                // Drops empty b2b and cdnr arrays from the JSON text. The pattern includes the
                // trailing comma, so an empty array that is the last property is not removed.
                jsonString = jsonString.Replace("\"b2b\":[],", "").Replace("\"cdnr\":[],", "");
                File.WriteAllText(saveFilePath, jsonString);
                System.Windows.Forms.MessageBox.Show("GSTR-4 JSON File Exported successfully!", "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                #endregion

                try
                {
                    this.BeginInvoke(new Action(() =>
                    {
                        excelLoaded = true;
                        Close();
                    }));
                }
                catch { }
                return;
            }
            catch (Exception ex)
            {
                // Errors from any step land here; the form is still closed through the UI thread
                // with excelLoaded set first.
                System.Windows.Forms.MessageBox.Show(ex.ToString());
                this.BeginInvoke(new Action(() =>
                {
                    excelLoaded = true;
                    Close();
                }));
            }
        }

        /// <summary>
        /// Accepts only non-blank numbers of at most 16 characters made of letters, digits, '/' and
        /// '-'. Example: "INV/24-7" passes; "INV 7" fails on the space.
        /// </summary>
        private bool IsInvoiceNoValid(string invNo)
        {
            if (string.IsNullOrWhiteSpace(invNo))
                return false;
            else if (invNo.Length > 16)
                return false;
            else
            {
                // The pattern is anchored at both ends, so one disallowed character anywhere fails
                // the match.
                Match match = Regex.Match(invNo, @"^[a-zA-Z0-9/-]*$", RegexOptions.IgnoreCase);
                if (!match.Success)
                    return false;
                else
                    return true;
            }
        }

        #region designer
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label label1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides laying out the labels and marquee bar, this wires FormClosing and Shown; the
        /// Shown hook is what starts the export.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GSTR4AnnualExcelExportUI));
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
            this.tableLayoutPanel1.Size = new System.Drawing.Size(582, 153);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Consolas", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Navy;
            this.label2.Location = new System.Drawing.Point(209, 61);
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
            this.progressBar1.Size = new System.Drawing.Size(582, 31);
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
            this.label1.Location = new System.Drawing.Point(111, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(360, 26);
            this.label1.TabIndex = 1;
            this.label1.Text = "Preparing GSTR-4 Annual Excel";
            // 
            // GSTR4AnnualExcelExportUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(582, 153);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GSTR4AnnualExcelExportUI";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GSTR4AnnualExcelExportUI_FormClosing);
            this.Shown += new System.EventHandler(this.GSTR4AnnualExcelExportUI_Shown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
