/*
 * Shows a small "please wait" form while an existing GSTR-9A Excel workbook is filled in through
 * Excel COM automation. The constructor stores the target path and user parameters and reads the
 * firm's sale and purchase series characters into fixed arrays. When the form is first shown,
 * ExportGSTR9A starts on a background task. It opens the workbook, writes firm details, turnover
 * and purchase totals into the "Home", "Pt II" and "Pt III" sheets, saves, and leaves Excel
 * visible. It then closes this form through BeginInvoke. The FormClosing handler blocks the user
 * from closing the form until the export finishes or three minutes pass.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace PriroTro
{
    public class GSTR9AExcelExportUI : Form
    {
        /// <summary>
        /// Workbook path handed in by the caller; the Shown handler passes it to ExportGSTR9A.
        /// </summary>
        private string savePath = null;
        private UserInputParameters userInput = null;
        /// <summary>
        /// Set when the form is shown; FormClosing measures the three-minute limit from here.
        /// </summary>
        private DateTime startDateTime;

        private TableLayoutPanel tableLayoutPanel1;
        private Label label2;
        private ProgressBar progressBar1;
        private Label label1;
        /// <summary>
        /// Set true once the export ends, on success or failure, so that FormClosing lets the form
        /// close.
        /// </summary>
        private bool excelLoaded = false;
        private System.ComponentModel.IContainer components = null;

        public GSTR9AExcelExportUI(string saveFilePath, UserInputParameters userInputParameters)
        {
            // Field initializers such as seriesSale and seriesPurchase have already run at this
            // point, so the loops below overwrite their default single-space entries.
            InitializeComponent();

            savePath = saveFilePath;
            userInput = userInputParameters;

            // Each non-whitespace character of the sale series fills the slot at its own position,
            // and whitespace keeps the default " ". For example, "A B" gives {"A", " ", "B", " ",
            // " "}.
            int counter = 0;
            foreach (char c in Firm.SaleSeries.ToCharArray())
            {
                if (!string.IsNullOrWhiteSpace(Convert.ToString(c))) seriesSale[counter] = Convert.ToString(c);
                counter += 1;
            }

            // Only the first two purchase-series characters are read, because the purchase query
            // takes two series values. For example, "XY Z" gives {"X", "Y"}.
            counter = 0;
            foreach (char c in Firm.PurchaseSeries.ToCharArray())
            {
                if (!string.IsNullOrWhiteSpace(Convert.ToString(c))) seriesPurchase[counter] = Convert.ToString(c);
                counter += 1;
                if (counter >= 2) break;
            }
        }

        /// <summary>
        /// Series filters passed to the sale queries (five values) and the purchase query (two
        /// values); " " marks an unused slot.
        /// </summary>
        string[] seriesSale = { " ", " ", " ", " ", " " };
        string[] seriesPurchase = { " ", " " };
        /// <summary>
        /// Credit-note taxable totals, split by nonzero and zero GST rate; Get_CDNR_5B_DataTable
        /// fills them.
        /// </summary>
        decimal _custTaxableCNTotal = 0, _custNonTaxableCNTotal = 0;

        private void GSTR9AExcelExportUI_Shown(object sender, EventArgs e)
        {
            try
            {
                startDateTime = DateTime.Now;
                // The export runs on a thread-pool task so the marquee keeps animating. This catch
                // only covers starting the task, and errors inside ExportGSTR9A go to that
                // method's own catch.
                System.Threading.Tasks.Task.Factory.StartNew(() => ExportGSTR9A(savePath, userInput));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Runs off the UI thread, so every form change goes through BeginInvoke. On success Excel
        /// stays open and visible for the user. On failure the workbook is closed unsaved and Excel
        /// is quit.
        /// </summary>
        public void ExportGSTR9A(string saveFilePath, UserInputParameters userInputParameters)
        {
            Microsoft.Office.Interop.Excel.Application excelApp = null;
            Microsoft.Office.Interop.Excel.Workbook wb = null;
            Microsoft.Office.Interop.Excel.Worksheet ws = null;
            Microsoft.Office.Interop.Excel.Range range = null;
            try
            {
                string filePath = saveFilePath;

                DateTime fromDate = userInputParameters.Period.FromDate;
                DateTime toDate = userInputParameters.Period.ToDate;

                object missingValue = System.Reflection.Missing.Value;
                excelApp = new Microsoft.Office.Interop.Excel.Application();
                excelApp.Visible = false;

                // Positional Workbooks.Open arguments: ReadOnly is false,
                // IgnoreReadOnlyRecommended is true and AddToMru is false, so the file opens
                // writable and is left out of Excel's recent list.
                wb = excelApp.Workbooks.Open(filePath, missingValue, false, missingValue, missingValue, missingValue, true, missingValue, missingValue, missingValue, missingValue, missingValue, false, missingValue, missingValue);
                // Manual calculation keeps Excel from recalculating after every cell write below.
                excelApp.Calculation = Microsoft.Office.Interop.Excel.XlCalculation.xlCalculationManual;

                DataTable dtCDNR_5B = Get_CDNR_5B_DataTable(fromDate, toDate);

                ws = (Microsoft.Office.Interop.Excel.Worksheet)wb.Sheets["Home"];
                range = ws.Range["A1", "C10"];
                // Cells are indexed relative to the range's top-left A1, so [6, 2] is B6 and [6,
                // 3] is C6.
                range.Cells[6, 2] = Firm.FirmGSTIN;
                // The first four characters of FirmYear pick the year label; for example "2019…"
                // writes "2019-20". Any year not listed leaves C6 unchanged.
                if (Firm.FirmYear.Substring(0, 4) == "2017") range.Cells[6, 3] = "2017-18";
                else if (Firm.FirmYear.Substring(0, 4) == "2018") range.Cells[6, 3] = "2018-19";
                else if (Firm.FirmYear.Substring(0, 4) == "2019") range.Cells[6, 3] = "2019-20";
                else if (Firm.FirmYear.Substring(0, 4) == "2020") range.Cells[6, 3] = "2020-21";

                ws = (Microsoft.Office.Interop.Excel.Worksheet)wb.Sheets["Pt II"];
                // Relative to A1: [8, 5] is E8, [11, 5] is E11, and row 22 columns 4–8 are D22 to
                // H22.
                range = ws.Range["A1", "K24"];
                decimal taxableSale = 0;
                taxableSale = GetTaxableTurnover(fromDate, toDate);
                range.Cells[8, 5] = taxableSale;
                range.Cells[11, 5] = GetNonTaxableTurnover(fromDate, toDate);

                DataTable dtB2B = GetB2BDataTable(fromDate, toDate);
                object sumTaxableValue, sumCGST, sumSGST, sumIGST, sumCess;

                // DataTable.Compute returns DBNull when there are no rows to sum, so each write
                // below turns DBNull into 0.
                sumTaxableValue = dtB2B.Compute("SUM(taxable_amt)", "");

                sumCGST = dtB2B.Compute("SUM(cgst)", "");
                // The SGST cell receives the same sum object as the CGST cell, and the sgst column
                // is not summed.
                sumSGST = sumCGST;
                sumIGST = dtB2B.Compute("SUM(igst)", "");
                sumCess = dtB2B.Compute("SUM(cess)", "");

                range.Cells[22, 4] = sumTaxableValue == DBNull.Value ? 0 : Convert.ToDecimal(sumTaxableValue);
                range.Cells[22, 5] = sumCGST == DBNull.Value ? 0 : Convert.ToDecimal(sumCGST);
                range.Cells[22, 6] = sumSGST == DBNull.Value ? 0 : Convert.ToDecimal(sumSGST);
                range.Cells[22, 7] = sumIGST == DBNull.Value ? 0 : Convert.ToDecimal(sumIGST);
                range.Cells[22, 8] = sumCess == DBNull.Value ? 0 : Convert.ToDecimal(sumCess);

                ws = (Microsoft.Office.Interop.Excel.Worksheet)wb.Sheets["Pt III"];
                range = ws.Range["A1", "H14"];
                // Half a percent of taxable sale turnover goes into each of two cells; for
                // example, a turnover of 200000 writes 1000 into D8 and into D9.
                range.Cells[8, 4] = taxableSale * Convert.ToDecimal(0.5) / 100;
                range.Cells[9, 4] = taxableSale * Convert.ToDecimal(0.5) / 100;

                // Excel is made visible before saving, so the user sees the finished workbook. A
                // failed save is reported but does not stop the form from closing.
                excelApp.Visible = true;
                try
                {
                    excelApp.ActiveWorkbook.Save();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Can not save file" + Environment.NewLine + ex.Message);
                }

                try
                {
                    // Closing must happen on the UI thread. excelLoaded is set first so the
                    // FormClosing guard does not cancel this close.
                    this.BeginInvoke(new Action(() =>
                    {
                        excelLoaded = true;
                        this.Close();
                    }));
                }
                catch { }

                // Only the local references are dropped; Excel is not quit here because the user
                // is meant to keep working in it.
                ws = null;
                wb = null;
                excelApp = null;
                excelLoaded = true;
            }
            catch (Exception ex)
            {
                // The exception text is checked for known COM error codes to pick a friendlier
                // message; anything else shows the full exception.
                if (Convert.ToString(ex).Contains("0x80040154") && Convert.ToString(ex).Contains(".COMException"))
                    MessageBox.Show("Microsoft Excel not installed on this computer.", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                else if (Convert.ToString(ex).Contains("0x80004005") && Convert.ToString(ex).Contains("Column"))
                    MessageBox.Show("Please run SOFTWARE UPDATE in UTILITY menu before generating report.\n\n" + ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                else
                    MessageBox.Show(ex.ToString());

                // Excel was started invisibly for this export, so on failure the workbook is
                // discarded and the process is asked to quit.
                if (wb != null) wb.Close(false);
                if (excelApp != null) excelApp.Quit();

                ws = null;
                wb = null;
                excelApp = null;

                this.BeginInvoke(new Action(() =>
                {
                    excelLoaded = true;
                    this.Close();
                }));
            }
        }

        /// <summary>
        /// Fills the purchase table for the period, filtered by the two purchase series, and keeps
        /// only the five amount columns that ExportGSTR9A sums.
        /// </summary>
        private DataTable GetB2BDataTable(DateTime fromDate, DateTime toDate)
        {
            DataSetRetail.GSTR4_PurchaseDataTable purchaseDataTable = new DataSetRetail.GSTR4_PurchaseDataTable();
            DataSetRetailTableAdapters.GSTR4_PurchaseTableAdapter tableAdapter = new DataSetRetailTableAdapters.GSTR4_PurchaseTableAdapter();
            tableAdapter.Fill_GSTR9A_Purchase_B2B(purchaseDataTable, fromDate, toDate, seriesPurchase[0], seriesPurchase[1]);

            DataView view = new DataView(purchaseDataTable);
            return view.ToTable(false, new string[] { "taxable_amt", "igst", "cgst", "sgst", "cess" });
        }

        /// <summary>
        /// Loads debit notes and credit notes for the period and adds display columns to each.
        /// Every row is then normalised: fixed flags are set, dates are formatted as dd-MM-yyyy,
        /// supply type is set, and the reason is reduced to three labels. The credit notes only
        /// feed the two credit-note totals. The returned table holds the debit notes alone,
        /// projected to the listed columns.
        /// </summary>
        private DataTable Get_CDNR_5B_DataTable(DateTime fromDate, DateTime toDate)
        {
            DataSetRetail.CrDrNoteDataTable dtDebitNote = new DataSetRetail.CrDrNoteDataTable();
            DataSetRetailTableAdapters.CrDrNoteTableAdapter crDrNoteAdapter = new DataSetRetailTableAdapters.CrDrNoteTableAdapter();
            crDrNoteAdapter.Fill_DebitNote(dtDebitNote, fromDate, toDate);

            DataColumn colInv_Date = new DataColumn("inv_dt", typeof(string));
            DataColumn colNote_Date = new DataColumn("note_dt", typeof(string));
            DataColumn colIgstAmount = new DataColumn("igst", typeof(decimal));
            DataColumn colCgstAmount = new DataColumn("cgst", typeof(decimal));
            DataColumn colSgstAmount = new DataColumn("sgst", typeof(decimal));
            DataColumn colAction = new DataColumn("action", typeof(string));
            dtDebitNote.Columns.Add(colInv_Date);
            dtDebitNote.Columns.Add(colNote_Date);
            dtDebitNote.Columns.Add(colIgstAmount);
            dtDebitNote.Columns.Add(colCgstAmount);
            dtDebitNote.Columns.Add(colSgstAmount);
            dtDebitNote.Columns.Add(colAction);

            foreach (DataRow dr in dtDebitNote.Rows)
            {
                dr["reverse_charge"] = "No";
                dr["note_type"] = "Debit Note";
                dr["pre_gst"] = "No";
                dr["action"] = "Add";
                try
                {
                    // A null or unparsable date makes Convert.ToDateTime throw, so both date
                    // strings fall back to "" for that row.
                    dr["inv_dt"] = Convert.ToDateTime(dr["invoice_date"]).ToString("dd-MM-yyyy");
                    dr["note_dt"] = Convert.ToDateTime(dr["note_date"]).ToString("dd-MM-yyyy");
                }
                catch
                {
                    dr["inv_dt"] = "";
                    dr["note_dt"] = "";
                }
                // A note whose party state code differs from the firm's is inter-state; a matching
                // code is intra-state.
                if (Convert.ToString(dr["state_code"]) != Firm.FirmStateCode)
                    dr["supply_type"] = "Inter State";
                else
                    dr["supply_type"] = "Intra State";

                // The reason is matched by substring; for example, text containing "01-Sales
                // Return" becomes "Sales Return", and text containing neither listed phrase
                // becomes "Others".
                if (Convert.ToString(dr["reason"]).Contains("01-Sales Return"))
                    dr["reason"] = "Sales Return";
                else if (Convert.ToString(dr["reason"]).Contains("04-Correction in Invoice"))
                    dr["reason"] = "Correction in Invoice";
                else
                    dr["reason"] = "Others";
            }
            dtDebitNote.AcceptChanges();

            DataSetRetail.CrDrNoteDataTable dtCreditNote = new DataSetRetail.CrDrNoteDataTable();
            crDrNoteAdapter.Fill_CreditNote(dtCreditNote, fromDate, toDate);
            DataColumn colInv_Date1 = new DataColumn("inv_dt", typeof(string));
            DataColumn colNote_Date1 = new DataColumn("note_dt", typeof(string));
            DataColumn colIgstAmount1 = new DataColumn("igst", typeof(decimal));
            DataColumn colCgstAmount1 = new DataColumn("cgst", typeof(decimal));
            DataColumn colSgstAmount1 = new DataColumn("sgst", typeof(decimal));
            dtCreditNote.Columns.Add(colInv_Date1);
            dtCreditNote.Columns.Add(colNote_Date1);
            dtCreditNote.Columns.Add(colIgstAmount1);
            dtCreditNote.Columns.Add(colCgstAmount1);
            dtCreditNote.Columns.Add(colSgstAmount1);
            foreach (DataRow dr in dtCreditNote.Rows)
            {
                dr["reverse_charge"] = "No";
                dr["note_type"] = "Credit Note";
                dr["pre_gst"] = "No";
                try
                {
                    dr["inv_dt"] = Convert.ToDateTime(dr["invoice_date"]).ToString("dd-MM-yyyy");
                    dr["note_dt"] = Convert.ToDateTime(dr["note_date"]).ToString("dd-MM-yyyy");
                }
                catch
                {
                    dr["inv_dt"] = "";
                    dr["note_dt"] = "";
                }
                if (Convert.ToString(dr["state_code"]) != Firm.FirmStateCode)
                    dr["supply_type"] = "Inter State";
                else
                    dr["supply_type"] = "Intra State";

                if (Convert.ToString(dr["reason"]).Contains("01-Sales Return"))
                    dr["reason"] = "Sales Return";
                else if (Convert.ToString(dr["reason"]).Contains("04-Correction in Invoice"))
                    dr["reason"] = "Correction in Invoice";
                else
                    dr["reason"] = "Others";
            }
            dtCreditNote.AcceptChanges();

            if (dtCreditNote != null)
            {
                // The filters split the credit-note taxable amount by GST rate. Each sum is DBNull
                // when no row matches, and in that case the field keeps its previous value.
                object taxableSum = dtCreditNote.Compute("SUM(taxable_amt)", "gst_rate<>0");
                if (taxableSum != null && taxableSum != DBNull.Value)
                    _custTaxableCNTotal = Convert.ToDecimal(taxableSum);

                object nonTaxableSum = dtCreditNote.Compute("SUM(taxable_amt)", "gst_rate=0");
                if (nonTaxableSum != null && nonTaxableSum != DBNull.Value)
                    _custNonTaxableCNTotal = Convert.ToDecimal(nonTaxableSum);
            }

            DataSetRetail.CrDrNoteDataTable dtCDNR = new DataSetRetail.CrDrNoteDataTable();
            // Merge adds columns missing from the new table, such as "action", so the projection
            // below can find every listed column.
            dtCDNR.Merge(dtDebitNote);

            DataView viewCDNR_4 = new DataView(dtCDNR);
            return viewCDNR_4.ToTable(false, new string[] { "gstin", "note_no", "note_dt", "invoice_no", "inv_dt", "note_type", "supply_type", "reverse_charge",
                                              "note_value", "gst_rate", "taxable_amt", "igst", "cgst", "sgst", "cess", "action"});
        }

        /// <summary>
        /// Queries the taxable sale turnover for the period and the five sale series, and reads
        /// total_value from the first result row. It returns 0 when there are no rows or the value
        /// is DBNull, and also after showing a message if the query fails.
        /// </summary>
        private decimal GetTaxableTurnover(DateTime fromDate, DateTime toDate)
        {
            try
            {
                DataSetRetail.GSTR4_SaleDataTable saleDataTable = new DataSetRetail.GSTR4_SaleDataTable();
                DataSetRetailTableAdapters.GSTR4_SaleTableAdapter tableAdapter = new DataSetRetailTableAdapters.GSTR4_SaleTableAdapter();
                tableAdapter.Fill_TaxableTurnover(saleDataTable, fromDate, toDate, seriesSale[0], seriesSale[1], seriesSale[2], seriesSale[3], seriesSale[4]);
                
                decimal turnover = 0;
                if (saleDataTable != null && saleDataTable.Rows.Count > 0 && saleDataTable.Rows[0]["total_value"] != DBNull.Value)
                    turnover = Convert.ToDecimal(saleDataTable.Rows[0]["total_value"]);

                return turnover;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return 0;
            }
        }

        /// <summary>
        /// Same as GetTaxableTurnover but uses the non-taxable turnover query; the result goes into
        /// cell E11 of "Pt II".
        /// </summary>
        private decimal GetNonTaxableTurnover(DateTime fromDate, DateTime toDate)
        {
            try
            {
                DataSetRetail.GSTR4_SaleDataTable saleDataTable = new DataSetRetail.GSTR4_SaleDataTable();
                DataSetRetailTableAdapters.GSTR4_SaleTableAdapter tableAdapter = new DataSetRetailTableAdapters.GSTR4_SaleTableAdapter();
                tableAdapter.Fill_NonTaxableTurnover(saleDataTable, fromDate, toDate, seriesSale[0], seriesSale[1], seriesSale[2], seriesSale[3], seriesSale[4]);

                decimal turnover = 0;
                if (saleDataTable != null && saleDataTable.Rows.Count > 0 && saleDataTable.Rows[0]["total_value"] != DBNull.Value)
                    turnover = Convert.ToDecimal(saleDataTable.Rows[0]["total_value"]);

                return turnover;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return 0;
            }
        }

        /// <summary>
        /// A user close is cancelled while the export is still running, unless more than three
        /// minutes have passed since Shown. For example, a close attempt at 2:00 is cancelled, and
        /// one at 3:01 is allowed. Closes for other reasons are never blocked.
        /// </summary>
        private void GSTR9AExcelExportUI_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                if (excelLoaded) return;
                if ((DateTime.Now - startDateTime) > new TimeSpan(0, 3, 0)) return;
                e.Cancel = true;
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout: two labels and a marquee progress bar fill a fixed table. The Shown and
        /// FormClosing handlers are wired here, so the export starts only once the form is on
        /// screen.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GSTR9AExcelExportUI));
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
            this.tableLayoutPanel1.TabIndex = 3;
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
            this.label1.Location = new System.Drawing.Point(172, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(288, 26);
            this.label1.TabIndex = 1;
            this.label1.Text = "Preparing GSTR-9A Excel";
            // 
            // GSTR9AExcelExportUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(632, 153);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GSTR9AExcelExportUI";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GSTR9AExcelExportUI_FormClosing);
            this.Shown += new System.EventHandler(this.GSTR9AExcelExportUI_Shown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
