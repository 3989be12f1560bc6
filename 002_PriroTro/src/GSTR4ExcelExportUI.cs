/*
 * Fills a GSTR-4 workbook through Excel interop, or writes a GSTR-4 JSON file, while this window
 * shows a marquee bar. Both constructors split the firm's sale and purchase series into
 * per-character slots, which the table adapters take as filters. Shown records the start time and
 * runs ExportGSTR4 or ExportGSTR4JSON on a pool task. Both exports build their data through
 * GetB2BDataTable, Get_CDNR_5B_DataTable and the two turnover readers; in the JSON path
 * Get_CDNR_5B_DataTable must run before the turnover step, because it sets the credit-note totals
 * that the turnover rows subtract. Each export ends by setting excelLoaded and closing the form
 * through BeginInvoke, and FormClosing blocks a user close until then or until three minutes have
 * passed.
 */
using DataObjectsGSTR4;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace PriroTro
{
    public partial class GSTR4ExcelExportUI : Form
    {
        /// <summary>
        /// Path of the file the export works on: ExportGSTR4 opens and saves this workbook in
        /// place, and ExportGSTR4JSON overwrites this file.
        /// </summary>
        string savePath;
        /// <summary>
        /// Five sale-series slots, passed one each to the turnover adapters. A slot keeps its
        /// single-space default when the series has whitespace at that position; for example,
        /// series "A B" gives A, " ", B, " ", " ".
        /// </summary>
        string[] seriesSale = new string[] { " ", " ", " ", " ", " " };
        /// <summary>
        /// Two purchase-series slots for the B2B adapter. They are filled like seriesSale, but that
        /// loop stops after two characters.
        /// </summary>
        string[] seriesPurchase = new string[] { " ", " " };
        UserInputParameters userInput;
        /// <summary>
        /// Set to true just before each programmatic Close so that FormClosing lets the close
        /// through; until then a user close is cancelled.
        /// </summary>
        bool excelLoaded = false;
        /// <summary>
        /// Set when the form is shown; FormClosing measures its three-minute limit from this time.
        /// </summary>
        DateTime startDateTime;
        /// <summary>
        /// Chooses the export. The exact string JSON selects ExportGSTR4JSON; any other value,
        /// including this default, selects the Excel export.
        /// </summary>
        string _gstr4FileType = "EXCEL";

        /// <summary>
        /// Credit-note taxable amounts for the period, split by nonzero and zero gst_rate.
        /// Get_CDNR_5B_DataTable writes them and only ExportGSTR4JSON subtracts them. They stay 0
        /// when no credit note matches, because Compute then returns DBNull.
        /// </summary>
        decimal _custTaxableCNTotal = 0M, _custNonTaxableCNTotal = 0M;

        /// <summary>
        /// Builds the form for the Excel export; the heading label keeps its designer text.
        /// </summary>
        public GSTR4ExcelExportUI(string saveFilePath, UserInputParameters userInputParameters)
        {
            InitializeComponent();
            savePath = saveFilePath;
            userInput = userInputParameters;

            int i = 0;
            // Character i of the sale series fills slot i. A whitespace character leaves that
            // slot's default but still advances i, so later characters keep their positions.
            foreach (char x in Firm.SaleSeries.ToCharArray())
            {
                if (!string.IsNullOrWhiteSpace(Convert.ToString(x))) seriesSale[i] = Convert.ToString(x);
                i++;
            }

            i = 0;
            foreach (char x in Firm.PurchaseSeries.ToCharArray())
            {
                if (!string.IsNullOrWhiteSpace(Convert.ToString(x))) seriesPurchase[i] = Convert.ToString(x);
                i++;
                // Stops after the second character, because seriesPurchase has two slots.
                if (i >= 2) break;
            }
        }

        /// <summary>
        /// Same setup as the other constructor, plus the file type that Shown uses to pick the
        /// export.
        /// </summary>
        public GSTR4ExcelExportUI(string gstr4FileType, string saveFilePath, UserInputParameters userInputParameters)
        {
            InitializeComponent();
            savePath = saveFilePath;
            userInput = userInputParameters;
            _gstr4FileType = gstr4FileType;

            // Only JSON changes the heading; every other type keeps the Excel wording.
            if (_gstr4FileType == "JSON") label1.Text = "Preparing GSTR-4 JSON";

            int i = 0;
            foreach (char x in Firm.SaleSeries.ToCharArray())
            {
                if (!string.IsNullOrWhiteSpace(Convert.ToString(x))) seriesSale[i] = Convert.ToString(x);
                i++;
            }

            i = 0;
            foreach (char x in Firm.PurchaseSeries.ToCharArray())
            {
                if (!string.IsNullOrWhiteSpace(Convert.ToString(x))) seriesPurchase[i] = Convert.ToString(x);
                i++;
                if (i >= 2) break;
            }
        }

        /// <summary>
        /// Starts the export once the window is visible. The work runs on a pool thread, so the
        /// marquee keeps moving. Exceptions thrown inside the task do not reach this catch; the
        /// export methods handle their own errors.
        /// </summary>
        private void GSTR4ExcelExportUI_Shown(object sender, EventArgs e)
        {
            try
            {
                // Recorded before the task starts, so the close timeout counts from the start of
                // the export.
                startDateTime = DateTime.Now;

                if (_gstr4FileType == "JSON")
                    Task.Factory.StartNew(() => ExportGSTR4JSON(savePath, userInput));
                else
                    Task.Factory.StartNew(() => ExportGSTR4(savePath, userInput));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Runs on the pool thread started by Shown. It opens the workbook at saveFilePath in a
        /// hidden Excel instance and writes the firm GSTIN, the B2B rows, the debit-note rows and
        /// the two turnovers into fixed cells of named sheets. It then shows Excel and saves the
        /// workbook in place. On success Excel stays open for the user; on a failure the workbook
        /// is closed unsaved and Excel is quit.
        /// </summary>
        public void ExportGSTR4(string saveFilePath, UserInputParameters userInputParameters)
        {
            // Declared outside the try so that the catch can close and quit whatever was created
            // before the failure.
            Microsoft.Office.Interop.Excel.Application _excelApp = null;
            Microsoft.Office.Interop.Excel.Workbook excelWorkbook = null;
            Microsoft.Office.Interop.Excel._Worksheet excelWorkSheet = null;

            try
            {
                string _saveFilePath = saveFilePath;
                DateTime fromDate = userInputParameters.Period.FromDate;
                DateTime toDate = userInputParameters.Period.ToDate;

                // Missing.Value stands in for each optional COM argument that keeps Excel's
                // default.
                object _missing = System.Reflection.Missing.Value;

                _excelApp = new Microsoft.Office.Interop.Excel.Application();
                _excelApp.Visible = false;
                // Opens the file as writable, ignores any read-only recommendation and keeps the
                // file off the recent-files list. A sheet name that does not exist makes a later
                // lookup throw into the outer catch.
                excelWorkbook = _excelApp.Workbooks.Open(_saveFilePath, _missing, false, _missing, _missing, _missing, true, _missing, _missing, _missing, _missing, _missing, false, _missing, _missing);
                // Manual calculation keeps Excel from recalculating after each of the many
                // single-cell writes below.
                _excelApp.Calculation = Microsoft.Office.Interop.Excel.XlCalculation.xlCalculationManual;



                //Save Home Sheet
                excelWorkSheet = excelWorkbook.Sheets["Home"];
                {
                    Microsoft.Office.Interop.Excel.Range _bindingRange = excelWorkSheet.get_Range("B7", "B7");

                    _bindingRange.Cells[1, 1] = Firm.FirmGSTIN;
                }


                // Each data table is read before its sheet is selected by exact name.
                DataTable b2bDataTable = GetB2BDataTable(fromDate, toDate);
                excelWorkSheet = excelWorkbook.Sheets["4-A&B(B2B)"];
                {
                    // The range only anchors the top-left cell at B7. Cells[i + 1, j + 1] is
                    // relative to that corner and may lie outside the range, so table row i lands
                    // on sheet row 7 + i, and column j lands j columns to the right of B. For
                    // example, row 0, column 0 (supplier_gstin) goes to B7, and column 12 (cess)
                    // goes to N7.
                    Microsoft.Office.Interop.Excel.Range _bindingRange = excelWorkSheet.get_Range("B7", "B" + Convert.ToString(b2bDataTable.Rows.Count + 7));

                    for (int i = 0; i < b2bDataTable.Rows.Count; i++)
                        for (int j = 0; j < b2bDataTable.Columns.Count; j++)
                            switch (j)
                            {
                                // In the column order set by GetB2BDataTable, indices 9 to 11 are
                                // igst, cgst and sgst, so sheet columns K to M are not written.
                                // Reordering that projection changes which columns are skipped.
                                case 9:
                                case 10:
                                case 11: break;
                                default:
                                    _bindingRange.Cells[i + 1, j + 1] = b2bDataTable.Rows[i][j];
                                    break;
                            }

                }




                // These rows are debit notes only. Get_CDNR_5B_DataTable uses the credit notes
                // just for totals, and this Excel path does not read those totals.
                DataTable cdnrDataTable = Get_CDNR_5B_DataTable(fromDate, toDate);
                excelWorkSheet = excelWorkbook.Sheets["5B(CDNR)"];
                {
                    // Same B7 anchoring as the B2B sheet, with one note row per sheet row.
                    Microsoft.Office.Interop.Excel.Range _bindingRange = excelWorkSheet.get_Range("B7", "B" + Convert.ToString(cdnrDataTable.Rows.Count + 7));

                    for (int i = 0; i < cdnrDataTable.Rows.Count; i++)
                        for (int j = 0; j < cdnrDataTable.Columns.Count; j++)
                            switch (j)
                            {
                                // Indices 11 to 13 are igst, cgst and sgst in the projection
                                // returned by Get_CDNR_5B_DataTable; they are not written.
                                case 11:
                                case 12:
                                case 13: break;
                                default:
                                    _bindingRange.Cells[i + 1, j + 1] = cdnrDataTable.Rows[i][j];
                                    break;
                            }

                }




                // Writes the turnovers as text: non-taxable into C7 and taxable into C8. Unlike
                // the JSON export, this path does not subtract the credit-note totals.
                excelWorkSheet = excelWorkbook.Sheets["6(TXOS)"];
                {
                    Microsoft.Office.Interop.Excel.Range _bindingRange = excelWorkSheet.get_Range("C7", "C7");

                    _bindingRange.Cells[1, 1] = Convert.ToString(GetNonTaxableTurnover(fromDate, toDate));
                }




                excelWorkSheet = excelWorkbook.Sheets["6(TXOS)"];
                {
                    Microsoft.Office.Interop.Excel.Range _bindingRange = excelWorkSheet.get_Range("C8", "C8");

                    _bindingRange.Cells[1, 1] = Convert.ToString(GetTaxableTurnover(fromDate, toDate));
                }




                //after completion
                _excelApp.Visible = true;

                try
                {
                    // Saves the workbook active in this Excel instance, which is the one opened
                    // above. A failed save is reported but the form still closes, and Excel stays
                    // open with the unsaved data.
                    _excelApp.ActiveWorkbook.Save();
                }
                catch (Exception ee)
                {
                    MessageBox.Show("Can not save file" + Environment.NewLine + ee.Message);
                }

                try
                {
                    // Close must run on the UI thread, so BeginInvoke marshals it there.
                    // excelLoaded is set first inside the same delegate, so FormClosing does not
                    // cancel the close. BeginInvoke throws if the form's window handle no longer
                    // exists, and the empty catch absorbs that.
                    this.BeginInvoke((Action)(() => { excelLoaded = true; this.Close(); }));
                }
                catch { }


                // Only the references are dropped. Excel is not quit here, so the user keeps
                // working in the visible workbook.
                excelWorkSheet = null;
                excelWorkbook = null;
                _excelApp = null;
                excelLoaded = true;
            }
            catch (Exception ee)
            {
                // A COMException whose text contains the error code 0x80040154 gets a
                // not-installed message; every other failure shows the full exception.
                if (Convert.ToString(ee).Contains("0x80040154") && Convert.ToString(ee).Contains(".COMException")) 
                    MessageBox.Show("Microsoft Excel not installed on this computer.", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                else
                    MessageBox.Show(ee.ToString());

                // Cleanup after a partial run: the workbook closes without saving, so none of this
                // run's cell writes reach the file.
                if (excelWorkbook != null) excelWorkbook.Close(false);
                if (_excelApp != null) _excelApp.Quit();
                excelWorkSheet = null;
                excelWorkbook = null;
                _excelApp = null;

                this.BeginInvoke((Action)(() => { excelLoaded = true; this.Close(); }));
            }
        }

        /// <summary>
        /// Reads the purchase B2B lines for the period and the two purchase-series slots, then
        /// returns them as a new table of 14 columns in a fixed order. Both exports depend on it:
        /// ExportGSTR4 skips columns by index, and ExportGSTR4JSON reads them by name.
        /// </summary>
        private DataTable GetB2BDataTable(DateTime fromDate, DateTime toDate)
        {
            DataSetRetail.GSTR4_PurchaseDataTable tableOriginal = new DataSetRetail.GSTR4_PurchaseDataTable();
            new DataSetRetailTableAdapters.GSTR4_PurchaseTableAdapter().Fill_B2B_ExcelOfflineTool(tableOriginal, fromDate, toDate, seriesPurchase[0], seriesPurchase[1]);

            DataColumn invoice_date = new DataColumn("invoice_date", typeof(System.String));
            tableOriginal.Columns.Add(invoice_date);

            DataColumn action = new DataColumn("action", typeof(System.String));
            tableOriginal.Columns.Add(action);

            foreach (DataRow dataRow in tableOriginal.Rows)
            {
                // Every row's pos is overwritten with the firm's place of supply, whatever the
                // adapter returned; the JSON export takes pos from here.
                dataRow["pos"] = Firm.FirmPOS;
                dataRow["action"] = "Add";
                try
                {
                    // A null or unparsable purchase date becomes an empty string instead of
                    // stopping the export; the JSON export then rejects that invoice with a date
                    // message.
                    dataRow["invoice_date"] = Convert.ToDateTime(dataRow["purch_invoice_date"]).ToString("dd-MM-yyyy");
                }
                catch { dataRow["invoice_date"] = ""; }
            }
            tableOriginal.AcceptChanges();

            // ToTable with distinct false keeps every row, including duplicate lines, and copies
            // only the named columns in this order. For example, column 0 is supplier_gstin and
            // column 13 is action.
            return new DataView(tableOriginal).ToTable(false, "supplier_gstin", "purch_invoice_no", "invoice_date",
                "purch_invoice_value", "pos", "reverse_charge", "invoice_type", "gst_rate", "taxable_amt", "igst", "cgst", "sgst", "cess", "action");
        }

        /// <summary>
        /// Builds the 5B note table from debit notes. As a side effect, it sets _custTaxableCNTotal
        /// and _custNonTaxableCNTotal from the period's credit notes. The credit notes are
        /// normalised too but are left out of the result, which holds debit notes only, projected
        /// into 16 columns whose order ExportGSTR4 uses by index.
        /// </summary>
        private DataTable Get_CDNR_5B_DataTable(DateTime fromDate, DateTime toDate)
        {
            DataSetRetail.CrDrNoteDataTable tableOriginal = new DataSetRetail.CrDrNoteDataTable();
            new DataSetRetailTableAdapters.CrDrNoteTableAdapter().Fill_DebitNote(tableOriginal, fromDate, toDate);

            // Added as extra columns on the typed table. igst, cgst and sgst start as DBNull, and
            // the loop below fills only one side for each row.
            DataColumn inv_dt = new DataColumn("inv_dt", typeof(System.String));
            DataColumn note_dt = new DataColumn("note_dt", typeof(System.String));
            DataColumn igst = new DataColumn("igst", typeof(System.Decimal));
            DataColumn cgst = new DataColumn("cgst", typeof(System.Decimal));
            DataColumn sgst = new DataColumn("sgst", typeof(System.Decimal));
            DataColumn action = new DataColumn("action", typeof(System.String));
            tableOriginal.Columns.Add(inv_dt);
            tableOriginal.Columns.Add(note_dt);
            tableOriginal.Columns.Add(igst);
            tableOriginal.Columns.Add(cgst);
            tableOriginal.Columns.Add(sgst);
            tableOriginal.Columns.Add(action);
            foreach (DataRow dataRow in tableOriginal.Rows)
            {
                // Fixed values for each debit note: no reverse charge, not pre-GST, and the Add
                // action that both exports emit.
                dataRow["reverse_charge"] = "No";
                dataRow["note_type"] = "Debit Note";
                dataRow["pre_gst"] = "No";
                dataRow["action"] = "Add";

                try
                {
                    dataRow["inv_dt"] = Convert.ToDateTime(dataRow["invoice_date"]).ToString("dd-MM-yyyy");
                    dataRow["note_dt"] = Convert.ToDateTime(dataRow["note_date"]).ToString("dd-MM-yyyy");
                }
                catch { dataRow["inv_dt"] = ""; dataRow["note_dt"] = ""; }

                // A note is inter-state when the party's state code differs from the firm's. Its
                // whole tax (both halves) is then igst; an intra-state note's halves are cgst and
                // sgst.
                if (Convert.ToString(dataRow["state_code"]) != Firm.FirmStateCode)
                {
                    dataRow["supply_type"] = "Inter State";
                    dataRow["igst"] = Convert.ToDecimal(dataRow["tax1_amt"]) + Convert.ToDecimal(dataRow["tax2_amt"]);
                }
                else
                {
                    dataRow["supply_type"] = "Intra State";
                    dataRow["cgst"] = dataRow["tax1_amt"];
                    dataRow["sgst"] = dataRow["tax2_amt"];
                }

                // Reason text is matched by substring. Text containing 01-Sales Return or
                // 04-Correction in Invoice maps to its short label; anything else, including an
                // empty reason, becomes Others.
                if (Convert.ToString(dataRow["reason"]).Contains("01-Sales Return"))
                    dataRow["reason"] = "Sales Return";
                else if (Convert.ToString(dataRow["reason"]).Contains("04-Correction in Invoice"))
                    dataRow["reason"] = "Correction in Invoice";
                else
                    dataRow["reason"] = "Others";
            }
            tableOriginal.AcceptChanges();

            // Credit notes get the same date, supply-type and reason handling. Their loop leaves
            // igst, cgst and sgst empty and adds no action column, because they feed only the two
            // totals below.
            DataSetRetail.CrDrNoteDataTable creditNoteTable = new DataSetRetail.CrDrNoteDataTable();
            new DataSetRetailTableAdapters.CrDrNoteTableAdapter().Fill_CreditNote(creditNoteTable, fromDate, toDate);

            DataColumn inv_dt2 = new DataColumn("inv_dt", typeof(System.String));
            DataColumn note_dt2 = new DataColumn("note_dt", typeof(System.String));
            DataColumn igst2 = new DataColumn("igst", typeof(System.Decimal));
            DataColumn cgst2 = new DataColumn("cgst", typeof(System.Decimal));
            DataColumn sgst2 = new DataColumn("sgst", typeof(System.Decimal));
            creditNoteTable.Columns.Add(inv_dt2);
            creditNoteTable.Columns.Add(note_dt2);
            creditNoteTable.Columns.Add(igst2);
            creditNoteTable.Columns.Add(cgst2);
            creditNoteTable.Columns.Add(sgst2);
            foreach (DataRow dataRow in creditNoteTable.Rows)
            {
                dataRow["reverse_charge"] = "No";
                dataRow["note_type"] = "Credit Note";
                dataRow["pre_gst"] = "No";

                try
                {
                    dataRow["inv_dt"] = Convert.ToDateTime(dataRow["invoice_date"]).ToString("dd-MM-yyyy");
                    dataRow["note_dt"] = Convert.ToDateTime(dataRow["note_date"]).ToString("dd-MM-yyyy");
                }
                catch { dataRow["inv_dt"] = ""; dataRow["note_dt"] = ""; }

                if (Convert.ToString(dataRow["state_code"]) != Firm.FirmStateCode)
                    dataRow["supply_type"] = "Inter State";
                else
                    dataRow["supply_type"] = "Intra State";

                if (Convert.ToString(dataRow["reason"]).Contains("01-Sales Return"))
                    dataRow["reason"] = "Sales Return";
                else if (Convert.ToString(dataRow["reason"]).Contains("04-Correction in Invoice"))
                    dataRow["reason"] = "Correction in Invoice";
                else
                    dataRow["reason"] = "Others";
            }
            creditNoteTable.AcceptChanges();

            // Compute over no matching rows returns DBNull, which leaves the field unchanged.
            // Example: credit notes of 1000 at rate 5 and 300 at rate 0 give a taxable total of
            // 1000 and a non-taxable total of 300.
            if (creditNoteTable != null)
            {
                object valueObj = creditNoteTable.Compute("SUM(taxable_amt)", "gst_rate<>0");
                if (valueObj != null && valueObj != DBNull.Value)
                    _custTaxableCNTotal = Convert.ToDecimal(valueObj);

                valueObj = creditNoteTable.Compute("SUM(taxable_amt)", "gst_rate=0");
                if (valueObj != null && valueObj != DBNull.Value)
                    _custNonTaxableCNTotal = Convert.ToDecimal(valueObj);
            }


            // Merging into a fresh typed table copies the debit-note rows together with the
            // columns added above, because Merge by default adds any columns that the target
            // lacks.
            DataSetRetail.CrDrNoteDataTable tableWithoutStateCode = new DataSetRetail.CrDrNoteDataTable();
            tableWithoutStateCode.Merge(tableOriginal);

            // In this order, index 11 is igst, 12 is cgst and 13 is sgst, which matches the
            // indices ExportGSTR4 skips; state_code and reason are left out.
            return new DataView(tableWithoutStateCode).ToTable(false, "gstin", "note_no", "note_dt", "invoice_no", "inv_dt",
                "note_type", "supply_type", "reverse_charge", "note_value", "gst_rate", "taxable_amt", "igst", "cgst", "sgst", "cess", "action");
        }

        /// <summary>
        /// Reads total_value from the first row. No row or DBNull gives 0. On error it shows the
        /// exception and throws it on, so the export stops.
        /// </summary>
        private decimal GetTaxableTurnover(DateTime fromDate, DateTime toDate)
        {
            try
            {
                DataSetRetail.GSTR4_SaleDataTable table = new DataSetRetail.GSTR4_SaleDataTable();
                new DataSetRetailTableAdapters.GSTR4_SaleTableAdapter().Fill_TaxableTurnover(table, fromDate, toDate, seriesSale[0], seriesSale[1], seriesSale[2], seriesSale[3], seriesSale[4]);

                decimal total = 0M;
                if (table != null && table.Rows.Count > 0 && table.Rows[0]["total_value"] != DBNull.Value)
                    total = Convert.ToDecimal(table.Rows[0]["total_value"]);

                return total;
            }
            catch (Exception ex) { MessageBox.Show(ex.ToString()); throw; }
        }

        /// <summary>
        /// Works like GetTaxableTurnover but uses Fill_NonTaxableTurnover; both pass all five
        /// sale-series slots. After the rethrow, the calling export's catch shows the exception a
        /// second time and closes the form.
        /// </summary>
        private decimal GetNonTaxableTurnover(DateTime fromDate, DateTime toDate)
        {
            try
            {
                DataSetRetail.GSTR4_SaleDataTable table = new DataSetRetail.GSTR4_SaleDataTable();
                new DataSetRetailTableAdapters.GSTR4_SaleTableAdapter().Fill_NonTaxableTurnover(table, fromDate, toDate, seriesSale[0], seriesSale[1], seriesSale[2], seriesSale[3], seriesSale[4]);

                decimal total = 0M;
                if (table != null && table.Rows.Count > 0 && table.Rows[0]["total_value"] != DBNull.Value)
                    total = Convert.ToDecimal(table.Rows[0]["total_value"]);

                return total;
            }
            catch (Exception ex) { MessageBox.Show(ex.ToString()); throw; }
        }

        /// <summary>
        /// Only user closes are checked. Such a close is cancelled while excelLoaded is false,
        /// unless more than three minutes have passed since Shown. For example, a click on the
        /// close box at 2:59 is ignored, while at 3:01 it closes the form even though the
        /// background task keeps running. Closes with any other reason pass through.
        /// </summary>
        private void GSTR4ExcelExportUI_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                if (excelLoaded || ((DateTime.Now - startDateTime) > new TimeSpan(0, 3, 0))) return;
                else e.Cancel = true;
            }
        }



        /// <summary>
        /// Builds a GSTR4 object from the same B2B and debit-note tables as the Excel export, adds
        /// two turnover rows and writes the result as JSON to saveFilePath. Data is grouped by
        /// supplier, then by invoice or note, then by line. A validation failure shows a message,
        /// closes the form and returns before anything is written.
        /// </summary>
        public void ExportGSTR4JSON(string saveFilePath, UserInputParameters userInputParameters)
        {
            try
            {
                DateTime fromDate = userInputParameters.Period.FromDate;
                DateTime toDate = userInputParameters.Period.ToDate;
                DataTable allPurchInvoiceDataTable = GetB2BDataTable(fromDate, toDate);

                GSTR4 gstr4 = new GSTR4();
                List<b2b> b2bList = new List<b2b>();

                b2b b2b;
                List<inv> invoiceList;
                inv inv;
                List<itms> itmsList;
                itms itms;
                itm_det itm_det;

                // Distinct supplier GSTINs; each one becomes a b2b entry that holds its invoices.
                DataTable supplierDataTable = new DataView(allPurchInvoiceDataTable).ToTable(true, "supplier_gstin");
                foreach (DataRow supplier in supplierDataTable.Rows)
                {
                    invoiceList = new List<inv>();
                    // Doubling single quotes keeps a quote inside the GSTIN from ending the filter
                    // literal. The distinct key is number, date, value and pos together, so one
                    // invoice number whose lines carry two different values gives two inv entries.
                    DataTable invoicesDataTable = new DataView(allPurchInvoiceDataTable.Select("supplier_gstin='" + Convert.ToString(supplier["supplier_gstin"]).Replace("'", "''") + "'").CopyToDataTable()).ToTable(true,
                        "purch_invoice_no", "invoice_date", "purch_invoice_value", "pos");
                    foreach (DataRow invNo in invoicesDataTable.Rows)
                    {
                        itmsList = new List<itms>();
                        // All lines of this supplier's invoice number, one per tax-rate row; each
                        // becomes an itms entry, numbered from 1 within the invoice.
                        DataTable entries = allPurchInvoiceDataTable.Select("supplier_gstin='" + Convert.ToString(supplier["supplier_gstin"]).Replace("'", "''") + "' AND " + "purch_invoice_no='" + Convert.ToString(invNo["purch_invoice_no"]).Replace("'", "''") + "'").CopyToDataTable();
                        int itemCounter = 1;
                        foreach (DataRow taxRate in entries.Rows)
                        {
                            itm_det = new itm_det();

                            // Amounts are rounded to two places. rt is Convert.ToInt32 of the
                            // rate, which rounds a fractional rate to a whole number.
                            itm_det.txval = Math.Round(Convert.ToDecimal(taxRate["taxable_amt"]), 2);
                            itm_det.rt = Convert.ToInt32(taxRate["gst_rate"]);
                            // Tax amounts are recomputed from the rate, not read from the
                            // igst/cgst/sgst columns. Every row's pos is Firm.FirmPOS, so the
                            // supplier's state (the first two characters of its GSTIN) is
                            // compared with the firm's state code.
                            // Example: txval 1000 at rate 18 gives iamt 180 for inter-state, or
                            // camt and samt of 90 each for intra-state.
                            if (Convert.ToString(supplier["supplier_gstin"]).Substring(0, 2) != Firm.FirmStateCode)
                            {
                                itm_det.iamt = Math.Round(Convert.ToDecimal(itm_det.rt) * itm_det.txval / 100, 2);
                            }
                            else
                            {
                                itm_det.camt = Math.Round(Convert.ToDecimal(itm_det.rt) / 2 * itm_det.txval / 100, 2);
                                itm_det.samt = itm_det.camt;
                            }
                            // cess is read straight from the row, so a DBNull cess throws here and
                            // the outer catch ends the export.
                            itm_det.csamt = Math.Round(Convert.ToDecimal(taxRate["cess"]), 2);

                            itms = new itms();
                            itms.num = itemCounter;
                            itms.itm_det = itm_det;
                            itmsList.Add(itms);
                            itemCounter++;
                        }

                        inv = new inv();
                        // Trimmed before validation, so surrounding spaces do not fail the check,
                        // and the JSON carries the trimmed number.
                        inv.inum = Convert.ToString(invNo["purch_invoice_no"]).Trim();
                        if (!IsInvoiceNoValid(inv.inum))
                        {
                            MessageBox.Show("INVALID INVOICE NO: [" + inv.inum + "]" + "\n" + "\n" +
                                "Allowed characters: [alphabet], [numeric] and symbols: [/] [-]", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            
                            // The return leaves the whole method, so no file is written, even for
                            // suppliers that were already processed.
                            this.BeginInvoke((Action)(() => { excelLoaded = true; this.Close(); }));
                            return;
                        }
                        // invoice_date is already dd-MM-yyyy text from GetB2BDataTable; an empty
                        // value marks a date that failed to convert there.
                        inv.idt = Convert.ToString(invNo["invoice_date"]);
                        if (string.IsNullOrWhiteSpace(inv.idt))
                        {
                            MessageBox.Show("CHECK INVOICE DATE OF PURCHASE INVOICE NO: " + "\n" + "[" + inv.inum, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            
                            this.BeginInvoke((Action)(() => { excelLoaded = true; this.Close(); }));
                            return;
                        }
                        inv.val = Math.Round(Convert.ToDecimal(invNo["purch_invoice_value"]), 2);
                        // Takes the first two characters of the firm's place of supply, which
                        // GetB2BDataTable put on every row; a shorter value throws and ends the
                        // export.
                        inv.pos = Convert.ToString(invNo["pos"]).Substring(0, 2);
                        // Fixed for every invoice: reverse charge N, invoice type R and flag A,
                        // whatever the row's reverse_charge and invoice_type columns hold.
                        inv.rchrg = "N";
                        inv.inv_typ = "R";
                        inv.flag = "A";
                        inv.itms = itmsList;

                        invoiceList.Add(inv);
                    }

                    b2b = new b2b();
                    // The supplier GSTIN is validated only after all its invoices are built. An
                    // invalid GSTIN, or one equal to the firm's own, stops the export.
                    b2b.ctin = Convert.ToString(supplier["supplier_gstin"]).Trim();
                    if (!GSTINValidation.IsGSTINValid(b2b.ctin))
                    {
                        MessageBox.Show("INVALID GSTIN: " + "\n" + "[" + b2b.ctin + "]" + "\n" + "\n" + "Correct all supplier GSTINs before generating JSON.", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        
                        this.BeginInvoke((Action)(() => { excelLoaded = true; this.Close(); }));
                        return;
                    }
                    if (b2b.ctin == Firm.FirmGSTIN)
                    {
                        MessageBox.Show("INVALID GSTIN: " + "\n" + "[" + b2b.ctin + "]" + "\n" + "\n" + "Supplier GSTIN can not be same as your GSTIN.", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        
                        this.BeginInvoke((Action)(() => { excelLoaded = true; this.Close(); }));
                        return;
                    }
                    b2b.inv = invoiceList;

                    b2bList.Add(b2b);
                }







                //Get CDNR 5B
                DataTable allCDNRDataTable = Get_CDNR_5B_DataTable(fromDate, toDate);

                cdnr cdnr;
                List<cdnr> cdnrList = new List<cdnr>();
                List<nt> noteList;
                nt nt;
                List<cdnr_itms> itemList;
                cdnr_itms citms;
                cdnr_itm_det citm_det;

                // Same grouping as B2B: distinct party GSTINs, then distinct notes within each,
                // then one cdnr_itms per rate line.
                DataTable cdnrSupplierDataTable = new DataView(allCDNRDataTable).ToTable(true, "gstin");
                foreach (DataRow supplier in cdnrSupplierDataTable.Rows)
                {
                    noteList = new List<nt>();
                    // The distinct key also includes note date, invoice, value, note type and
                    // supply type, so a note's lines must agree on all of these to give a single
                    // nt entry.
                    DataTable noteNoDataTable = new DataView(allCDNRDataTable.Select("gstin='" + Convert.ToString(supplier["gstin"]).Replace("'", "''") + "'").CopyToDataTable()).ToTable(true,
                        "note_no", "note_dt", "invoice_no", "inv_dt", "note_value", "note_type", "supply_type");
                    foreach (DataRow noteNo in noteNoDataTable.Rows)
                    {
                        itemList = new List<cdnr_itms>();
                        DataTable entries = allCDNRDataTable.Select("gstin='" + Convert.ToString(supplier["gstin"]).Replace("'", "''") + "' AND " + "note_no='" + Convert.ToString(noteNo["note_no"]).Replace("'", "''") + "'").CopyToDataTable();
                        int itemCounter = 1;
                        foreach (DataRow taxRate in entries.Rows)
                        {
                            citm_det = new cdnr_itm_det();

                            citm_det.txval = Math.Round(Convert.ToDecimal(taxRate["taxable_amt"]), 2);
                            citm_det.rt = Convert.ToInt32(taxRate["gst_rate"]);
                            // Get_CDNR_5B_DataTable leaves igst, cgst and sgst as DBNull on the
                            // side the supply type does not use, so DBNull maps to 0 here. camt is
                            // copied from samt rather than read from the cgst column. Example: an
                            // intra-state line with sgst 45 gives samt 45 and camt 45; an
                            // inter-state line gives iamt, with samt and camt 0.
                            citm_det.iamt = taxRate["igst"] != DBNull.Value ? Math.Round(Convert.ToDecimal(taxRate["igst"]), 2) : 0M;
                            citm_det.samt = taxRate["sgst"] != DBNull.Value ? Math.Round(Convert.ToDecimal(taxRate["sgst"]), 2) : 0M;
                            citm_det.camt = citm_det.samt;
                            citm_det.csamt = taxRate["cess"] != DBNull.Value ? Math.Round(Convert.ToDecimal(taxRate["cess"]), 2) : 0M;

                            citms = new cdnr_itms();
                            citms.num = itemCounter;
                            citms.itm_det = citm_det;
                            itemList.Add(citms);
                            itemCounter++;
                        }

                        nt = new nt();
                        nt.nt_num = Convert.ToString(noteNo["note_no"]).Trim();
                        // Note numbers pass the same character and length check as invoice
                        // numbers.
                        if (!IsInvoiceNoValid(nt.nt_num))
                        {
                            MessageBox.Show("INVALID NOTE NO: [" + nt.nt_num + "]" + "\n" + "\n" +
                                "Allowed characters: [alphabet], [numeric] and symbols: [/] [-]", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            
                            this.BeginInvoke((Action)(() => { excelLoaded = true; this.Close(); }));
                            return;
                        }
                        nt.nt_dt = Convert.ToString(noteNo["note_dt"]);
                        if (string.IsNullOrWhiteSpace(nt.nt_dt))
                        {
                            MessageBox.Show("CHECK DATE OF DEBIT/CREDIT NOTE NO: " + "\n" + "[" + nt.nt_num, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            
                            this.BeginInvoke((Action)(() => { excelLoaded = true; this.Close(); }));
                            return;
                        }
                        nt.inum = Convert.ToString(noteNo["invoice_no"]).Trim();
                        if (!IsInvoiceNoValid(nt.inum))
                        {
                            MessageBox.Show("INVALID INVOICE NO: [" + nt.inum + "]" + "\n" + "\n" +
                                "Allowed characters: [alphabet], [numeric] and symbols: [/] [-]", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            
                            this.BeginInvoke((Action)(() => { excelLoaded = true; this.Close(); }));
                            return;
                        }
                        // ntty is the first character of the note number rather than the note_type
                        // column; for example, a note number starting with D gives D.
                        nt.ntty = Convert.ToString(noteNo["note_no"]).Substring(0, 1);
                        // Get_CDNR_5B_DataTable writes either Inter State or Intra State, and only
                        // the first contains Inter.
                        if (Convert.ToString(noteNo["supply_type"]).Contains("Inter")) nt.sply_ty = "INTER";
                        else nt.sply_ty = "INTRA";
                        nt.rchrg = "N";
                        // The referenced invoice date, converted in Get_CDNR_5B_DataTable; an
                        // empty value means the conversion failed there.
                        nt.idt = Convert.ToString(noteNo["inv_dt"]);
                        if (string.IsNullOrWhiteSpace(nt.idt))
                        {
                            MessageBox.Show("CHECK REFERENCE INVOICE DATE OF DEBIT/CREDIT NOTE NO: " + "\n" + "[" + nt.nt_num, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            
                            this.BeginInvoke((Action)(() => { excelLoaded = true; this.Close(); }));
                            return;
                        }
                        nt.val = Math.Round(Convert.ToDecimal(noteNo["note_value"]), 2);
                        nt.flag = "A";
                        nt.itms = itemList;

                        noteList.Add(nt);
                    }

                    cdnr = new cdnr();
                    cdnr.ctin = Convert.ToString(supplier["gstin"]).Trim();
                    if (!GSTINValidation.IsGSTINValid(cdnr.ctin))
                    {
                        MessageBox.Show("INVALID GSTIN: " + "\n" + "[" + cdnr.ctin + "]" + "\n" + "\n" + "Correct all supplier GSTINs before generating JSON.", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        
                        this.BeginInvoke((Action)(() => { excelLoaded = true; this.Close(); }));
                        return;
                    }
                    if (cdnr.ctin == Firm.FirmGSTIN)
                    {
                        MessageBox.Show("INVALID GSTIN: " + "\n" + "[" + cdnr.ctin + "]]" + "\n" + "\n" + "Supplier GSTIN can not be same as your GSTIN.", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        
                        this.BeginInvoke((Action)(() => { excelLoaded = true; this.Close(); }));
                        return;
                    }
                    cdnr.nt = noteList;

                    cdnrList.Add(cdnr);
                }









                decimal turnoverNonTaxable, turnoverTaxable, turnover_CGST_SGST;
                txos txos;
                List<txos_itms> txos_itmsList;
                txos_itms txos_itms;

                // Turnover rows: rate 0 carries the non-taxable turnover less non-taxable credit
                // notes, with no tax; rate 1 carries the taxable turnover less taxable credit
                // notes. Example: a taxable turnover of 200000 with credit notes of 20000 gives
                // trnovr 180000, and 0.5 × 180000 / 100 = 900 for each of samt and camt.
                turnoverNonTaxable = Math.Round(GetNonTaxableTurnover(fromDate, toDate), 2);
                turnoverTaxable = Math.Round(GetTaxableTurnover(fromDate, toDate), 2);
                // Uses _custTaxableCNTotal, which Get_CDNR_5B_DataTable set earlier in this
                // method; without that call the field would still be 0.
                turnover_CGST_SGST = Math.Round(0.5M * (turnoverTaxable - _custTaxableCNTotal) / 100, 2);
                txos = new txos();
                txos_itmsList = new List<txos_itms>();
                txos_itms = new txos_itms();
                txos_itms.rt = 0;
                txos_itms.trnovr = turnoverNonTaxable - _custNonTaxableCNTotal;
                txos_itms.samt = 0M;
                txos_itms.camt = 0M;
                txos_itmsList.Add(txos_itms);
                txos_itms = new txos_itms();
                txos_itms.rt = 1;
                txos_itms.trnovr = turnoverTaxable - _custTaxableCNTotal;
                txos_itms.samt = turnover_CGST_SGST;
                txos_itms.camt = txos_itms.samt;
                txos_itmsList.Add(txos_itms);
                txos.itms = txos_itmsList;


                gstr4.gstin = Firm.FirmGSTIN;
                // The firm's own GSTIN is checked last, after all tables are read but still before
                // anything is written.
                if (!GSTINValidation.IsGSTINValid(gstr4.gstin))
                {
                    MessageBox.Show("Your GSTIN is invalid: [" + Firm.FirmGSTIN + "]", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    
                    this.BeginInvoke((Action)(() => { excelLoaded = true; this.Close(); }));
                    return;
                }
                // Return period as the two-digit month and four-digit year of the period's end
                // date; a period ending in March gives 03 followed by the year.
                gstr4.fp = toDate.ToString("MMyyyy");

                // Fixed version and hash text, written unchanged into every file.
                gstr4.version = "3.2";
                gstr4.hash = "GSTR4_HASH_VALUE_V3.2";

                gstr4.b2b = b2bList;
                gstr4.cdnr = cdnrList;
                gstr4.txos = txos;

                // Empty b2b or cdnr arrays are removed by exact match on their serialised text,
                // including the comma that follows; a non-empty list stays as serialised.
                string json = Newtonsoft.Json.JsonConvert.SerializeObject(gstr4).Replace("\"b2b\":[],", "").Replace("\"cdnr\":[],", "");
                // Creates the file at saveFilePath, or overwrites it if it exists.
                File.WriteAllText(saveFilePath, json);

                // The message box is shown from the pool thread, so it has no owner window, and
                // the form closes only after the box is dismissed.
                MessageBox.Show("GSTR-4 JSON File Exported successfully!", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                try
                {
                    this.BeginInvoke((Action)(() => { excelLoaded = true; this.Close(); }));
                }
                catch { }
            }
            catch (Exception ex)
            {
                // Any exception, including one rethrown by a turnover reader, ends here: its full
                // text is shown and the form is closed.
                MessageBox.Show(ex.ToString());
                this.BeginInvoke((Action)(() => { excelLoaded = true; this.Close(); }));
            }
        }

        /// <summary>
        /// Accepts 1 to 16 characters, each a letter, a digit, a slash or a hyphen; null, empty or
        /// whitespace text is rejected first. Examples: INV/23-1 passes, INV 1 fails on the space,
        /// and a 17-character number fails on length even if every character is allowed.
        /// </summary>
        private Boolean IsInvoiceNoValid(string invNo)
        {
            if (string.IsNullOrWhiteSpace(invNo)) return false;
            else if (invNo.Length > 16) return false;
            else
            {
                Match match = Regex.Match(invNo, "^[a-zA-Z0-9/-]*$", RegexOptions.IgnoreCase);
                if (!match.Success) return false;
                else return true;
            }
        }
    }
}
