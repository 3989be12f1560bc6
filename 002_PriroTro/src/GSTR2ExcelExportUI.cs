/*
 * Fills the sheets of an existing GSTR-2 Excel workbook from database queries while this small
 * dialog shows a marquee bar. When the form is shown, it records the start time and runs
 * ExportGSTR2 on a background task, which opens the workbook through Excel interop and writes the
 * b2b, cdnr, exemp and hsnsum sheets from four DataTable builders. It then saves the workbook and
 * leaves Excel visible. Three of the builders pass the two-slot series array, filled in the
 * constructor, to their adapter fills. The worker posts a close back to the UI thread after
 * setting excelLoaded, and FormClosing blocks user closing until that flag is set or two minutes
 * have passed.
 */
using Microsoft.Win32;
using System;
using System.Data;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using PriroTro.DataSetRetailTableAdapters;
namespace PriroTro
{
    public partial class GSTR2ExcelExportUI : Form
    {
        /// <summary>
        /// Becomes true once the export has finished or failed, and is what lets FormClosing allow
        /// the close.
        /// </summary>
        private bool excelLoaded = false;
        private string savePath;
        private UserInputParameters userInput;
        /// <summary>
        /// Set when the form is shown, and compared in FormClosing to allow a close after two
        /// minutes.
        /// </summary>
        private DateTime startDateTime;
        /// <summary>
        /// Each slot defaults to a single space and is replaced only by a non-whitespace character
        /// of Firm.PurchaseSeries, so "AB" gives {"A","B"}, "A" gives {"A"," "} and " B" gives {"
        /// ","B"}.
        /// </summary>
        private string[] series = new string[] { " ", " " };
        public GSTR2ExcelExportUI(string saveFilePath, UserInputParameters userInputParameters)
        {
            InitializeComponent();
            savePath = saveFilePath;
            userInput = userInputParameters;
            var purchaseSeriesArr = Firm.PurchaseSeries.ToCharArray();
            int i = 0;
            foreach (char item in purchaseSeriesArr)
            {
                if (!string.IsNullOrWhiteSpace(Convert.ToString(item)))
                    series[i] = Convert.ToString(item);
                i++;
                // i counts every character, whitespace included, so only the first two positions
                // of the purchase series are ever read.
                if (i == 2)
                    break;
            }
        }

        private void GSTR2ExcelExportUI_Shown(object sender, EventArgs e)
        {
            try
            {
                startDateTime = DateTime.Now;
                // The export runs off the UI thread so the marquee keeps moving; this catch only
                // covers starting the task, and ExportGSTR2 handles its own errors.
                System.Threading.Tasks.Task.Factory.StartNew(() => ExportGSTR2(savePath, userInput));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Runs on the background task, writes each sheet in turn from row 5, and closes the form
        /// through BeginInvoke on both success and failure.
        /// </summary>
        public void ExportGSTR2(string saveFilePath, UserInputParameters userInputParameters)
        {
            Microsoft.Office.Interop.Excel.Application exapp = null;
            Microsoft.Office.Interop.Excel.Workbook exwb = null;
            Microsoft.Office.Interop.Excel._Worksheet exsh;
            Microsoft.Office.Interop.Excel.Range exrg = null;
            try
            {
                string exlfilesave = saveFilePath;
                DateTime fromDate = userInputParameters.Period.FromDate;
                DateTime toDate = userInputParameters.Period.ToDate;
                object misValue = System.Reflection.Missing.Value;
                exapp = new Microsoft.Office.Interop.Excel.Application();
                exapp.Visible = false;
                // Opens the file writable (ReadOnly false), ignores a read-only recommendation and
                // keeps it off the recent-files list (AddToMru false).
                exwb = exapp.Workbooks.Open(exlfilesave, misValue, false, misValue, misValue, misValue, true, misValue, misValue, misValue, misValue, misValue, false, misValue);
                // Manual calculation stops the workbook from recalculating after every cell write
                // in the loops below; automatic calculation is set back before the save.
                exapp.Calculation = Microsoft.Office.Interop.Excel.XlCalculation.xlCalculationManual;

                DataTable b2bDataTable = GetB2BDataTable(fromDate, toDate);
                exsh = exwb.Sheets["b2b"];
                // Cells[i + 1, j + 1] is relative to the A5 anchor, so table row i goes to sheet
                // row i + 5 and column j to sheet column j + 1; row 2, column 3 lands in D7.
                exrg = exsh.Range["A5", $@"A{(b2bDataTable.Rows.Count + 5)}"];
                for (int i = 0; i < b2bDataTable.Rows.Count; i++)
                {
                    for (int j = 0; j < b2bDataTable.Columns.Count; j++)
                    {
                        try
                        {
                            // Column index 3 is purch_invoice_date in the GetB2BDataTable
                            // projection, and j - 1 in the message is purch_invoice_no.
                            exrg.Cells[i + 1, j + 1] = b2bDataTable.Rows[i][j];
                        }
                        catch (Exception err)
                        {
                            // A 0x800A03EC COM error at column index 3 (the invoice date) is reported
                            // and the cell is left empty, then writing goes on. Any other error ends
                            // the whole export.
                            if (j == 3 && Convert.ToString(err).Contains("0x800A03EC") && Convert.ToString(err).Contains(".COMException"))
                                MessageBox.Show($"Invalid invoice date for bill no: [{Convert.ToString(b2bDataTable.Rows[i][j - 1])}]  :\n\n" + err.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            else
                                throw err;
                        }
                    }
                }

                DataTable dataCDNR_6C = Get_CDNR_6C_DataTable(fromDate, toDate);
                exsh = exwb.Sheets["cdnr"];
                // The cdnr sheet uses the same layout, with data starting at A5.
                exrg = exsh.Range["A5", $@"A{(dataCDNR_6C.Rows.Count + 5)}"];
                for (int i = 0; i < dataCDNR_6C.Rows.Count; i++)
                {
                    for (int j = 0; j < dataCDNR_6C.Columns.Count; j++)
                    {
                        try
                        {
                            exrg.Cells[i + 1, j + 1] = dataCDNR_6C.Rows[i][j];
                        }
                        catch (Exception err)
                        {
                            // In the Get_CDNR_6C_DataTable order, column 4 is invoice_date and
                            // column 1, used in the message, is note_no; any other failure is
                            // rethrown and ends the export.
                            if (j == 4 && Convert.ToString(err).Contains("0x800A03EC") && Convert.ToString(err).Contains(".COMException"))
                            {
                                MessageBox.Show($"Invalid date for credit note no: [{Convert.ToString(dataCDNR_6C.Rows[i][1])}]  :\n\n" + err.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                                throw err;
                        }
                    }
                }

                DataTable nilDataTable = GetNilDataTable(fromDate, toDate);
                exsh = exwb.Sheets["exemp"];
                // C5 receives the inter-state total (tax_code 'C') and C6 the total of every other
                // tax code.
                exrg = exsh.Range["C5", "C6"];
                // Compute gives DBNull when no row matches, and Convert.ToString turns that into
                // an empty string, so the checks below leave the cell unwritten.
                var interStateTotal = nilDataTable.Compute("SUM(purch_invoice_value)", "tax_code='C'");
                var intraStateTotal = nilDataTable.Compute("SUM(purch_invoice_value)", "tax_code<>'C'");
                if (interStateTotal != null && !string.IsNullOrWhiteSpace(Convert.ToString(interStateTotal)))
                    exrg.Cells[1, 1] = interStateTotal;
                if (intraStateTotal != null && !string.IsNullOrWhiteSpace(Convert.ToString(intraStateTotal)))
                    exrg.Cells[2, 1] = intraStateTotal;

                DataTable hsnDataTable = GetHSNDataTable(fromDate, toDate);
                exsh = exwb.Sheets["hsnsum"];
                // No per-cell catch here, so any write error goes straight to the outer handler.
                exrg = exsh.Range["A5", $@"A{(hsnDataTable.Rows.Count + 5)}"];
                for (int i = 0; i < hsnDataTable.Rows.Count; i++)
                {
                    for (int j = 0; j < hsnDataTable.Columns.Count; j++)
                    {
                        exrg.Cells[i + 1, j + 1] = hsnDataTable.Rows[i][j];
                    }
                }

                // Restoring automatic calculation before the save lets the workbook recompute once
                // with all the written values.
                exapp.Calculation = Microsoft.Office.Interop.Excel.XlCalculation.xlCalculationAutomatic;
                // The application is shown and not quit, so the saved workbook stays open for
                // the user. The references are only dropped.
                exapp.Visible = true;
                try
                {
                    // A failed save is reported but the dialog still closes below.
                    exapp.ActiveWorkbook.Save();
                }
                catch (Exception er)
                {
                    MessageBox.Show($"Can not save file{Environment.NewLine}" + er.Message);
                }
                try
                {
                    // Close must run on the form's thread, so it is posted with BeginInvoke;
                    // errors from posting are ignored.
                    BeginInvoke(new Action(() =>
                    {
                        excelLoaded = true;
                        Close();
                    }));
                }
                catch { }
                exsh = null;
                exwb = null;
                exapp = null;
                excelLoaded = true;
            }
            catch (Exception err)
            {
                if (Convert.ToString(err).Contains("0x80040154") && Convert.ToString(err).Contains(".COMException"))
                    MessageBox.Show("Microsoft Excel not installed on this computer.", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show(err.ToString());
                // Unlike the success path, a failure closes the workbook without saving and quits
                // Excel.
                if (exwb != null) exwb.Close(false);
                if (exapp != null) exapp.Quit();
                exsh = null;
                exwb = null;
                exapp = null;
                BeginInvoke(new Action(() =>
                {
                    excelLoaded = true;
                    Close();
                }));
            }
        }

        /// <summary>
        /// Fills the b2b rows for the date range and the two series values, then adds four ITC
        /// columns copied from igst, cgst, sgst and cess, so the ITC claimed equals the full tax on
        /// each row.
        /// </summary>
        internal DataTable GetB2BDataTable(DateTime fromDate, DateTime toDate)
        {
            var b2bDataTable = new DataSetRetail.GSTR2ExcelDataTable();
            new DataSetRetailTableAdapters.GSTR2ExcelTableAdapter().Fill_GSTR2_B2B(b2bDataTable, fromDate, toDate, series[0], series[1]);

            DataColumn itc_igst = new DataColumn("itc_igst", typeof(decimal));
            DataColumn itc_cgst = new DataColumn("itc_cgst", typeof(decimal));
            DataColumn itc_sgst = new DataColumn("itc_sgst", typeof(decimal));
            DataColumn itc_cess = new DataColumn("itc_cess", typeof(decimal));
            b2bDataTable.Columns.Add(itc_igst);
            b2bDataTable.Columns.Add(itc_cgst);
            b2bDataTable.Columns.Add(itc_sgst);
            b2bDataTable.Columns.Add(itc_cess);

            foreach (DataRow row in b2bDataTable.Rows)
            {
                row["itc_igst"] = row["igst"];
                row["itc_cgst"] = row["cgst"];
                row["itc_sgst"] = row["sgst"];
                row["itc_cess"] = row["cess"];
            }
            b2bDataTable.AcceptChanges();
            // The projection keeps every row and fixes the 19 columns in this order, which maps
            // them to sheet columns A to S and makes index 3 the invoice date checked in
            // ExportGSTR2.
            return new DataView(b2bDataTable).ToTable(false, new string[] { "supplier_gstin", "supplier_name", "purch_invoice_no", "purch_invoice_date", "purch_invoice_value", "pos", "reverse_charge", "type", "gst_rate", "taxable_amt", "igst", "cgst", "sgst", "cess", "itc_eligibility", "itc_igst", "itc_cgst", "itc_sgst", "itc_cess" });
        }

        /// <summary>
        /// Loads the notes from Fill_DebitNote, marks every row as "Inputs" and splits its tax into
        /// IGST or CGST/SGST by comparing the row's state code with the firm's.
        /// </summary>
        private DataTable Get_CDNR_6C_DataTable(DateTime fromDate, DateTime toDate)
        {
            var crDrNoteDataTable = new DataSetRetail.CrDrNoteDataTable();
            new CrDrNoteTableAdapter().Fill_DebitNote(crDrNoteDataTable, fromDate, toDate);

            DataColumn itc_eligibility = new DataColumn("itc_eligibility", typeof(string));
            DataColumn igst = new DataColumn("igst", typeof(decimal));
            DataColumn cgst = new DataColumn("cgst", typeof(decimal));
            DataColumn sgst = new DataColumn("sgst", typeof(decimal));
            DataColumn itc_igst = new DataColumn("itc_igst", typeof(decimal));
            DataColumn itc_cgst = new DataColumn("itc_cgst", typeof(decimal));
            DataColumn itc_sgst = new DataColumn("itc_sgst", typeof(decimal));
            DataColumn itc_cess = new DataColumn("itc_cess", typeof(decimal));
            crDrNoteDataTable.Columns.Add(itc_eligibility);
            crDrNoteDataTable.Columns.Add(igst);
            crDrNoteDataTable.Columns.Add(cgst);
            crDrNoteDataTable.Columns.Add(sgst);
            crDrNoteDataTable.Columns.Add(itc_igst);
            crDrNoteDataTable.Columns.Add(itc_cgst);
            crDrNoteDataTable.Columns.Add(itc_sgst);
            crDrNoteDataTable.Columns.Add(itc_cess);

            foreach (DataRow row in crDrNoteDataTable.Rows)
            {
                row["itc_eligibility"] = "Inputs";
                // For a different state, IGST is tax1_amt doubled, so 9.00 gives 18.00 with CGST
                // and SGST at 0; a null tax1_amt gives 0.
                if (Convert.ToString(row["state_code"]) != Firm.FirmStateCode)
                {
                    row["supply_type"] = "Inter State";
                    row["igst"] = row["tax1_amt"] != DBNull.Value ? Convert.ToDecimal(row["tax1_amt"]) * 2 : 0;
                    row["cgst"] = 0;
                    row["sgst"] = 0;
                }
                else
                {
                    row["supply_type"] = "Intra State";
                    row["igst"] = 0;
                    // The same-state branch copies tax1_amt and tax2_amt unchanged, so a DBNull
                    // stays DBNull.
                    row["cgst"] = row["tax1_amt"];
                    row["sgst"] = row["tax2_amt"];
                }
                row["itc_igst"] = row["igst"];
                row["itc_cgst"] = row["cgst"];
                row["itc_sgst"] = row["sgst"];
                row["itc_cess"] = row["cess"];
            }
            crDrNoteDataTable.AcceptChanges();
            // The 21 columns come out in this order, putting note_no at index 1 and invoice_date
            // at index 4, as ExportGSTR2's error handling expects.
            return new DataView(crDrNoteDataTable).ToTable(false, new string[] { "gstin", "note_no", "note_date", "invoice_no", "invoice_date", "pre_gst", "note_type", "reason", "supply_type", "note_value", "gst_rate", "taxable_amt", "igst", "cgst", "sgst", "cess", "itc_eligibility", "itc_igst", "itc_cgst", "itc_sgst", "itc_cess" });
        }

        internal DataTable GetNilDataTable(DateTime fromDate, DateTime toDate)
        {
            var nilDataTable = new DataSetRetail.GSTR2ExcelDataTable();
            // Returned without projection because ExportGSTR2 reads only purch_invoice_value and
            // tax_code through Compute.
            new DataSetRetailTableAdapters.GSTR2ExcelTableAdapter().Fill_GSTR2_Nil(nilDataTable, fromDate, toDate, series[0], series[1]);
            return nilDataTable;
        }

        internal DataTable GetHSNDataTable(DateTime fromDate, DateTime toDate)
        {
            var hsnDataTable = new DataSetRetail.GSTR2ExcelDataTable();
            new DataSetRetailTableAdapters.GSTR2ExcelTableAdapter().Fill_GSTR2_HSN(hsnDataTable, fromDate, toDate, series[0], series[1]);
            // The listed order places sgst before cgst, and that is the column order written to
            // the hsnsum sheet.
            return new DataView(hsnDataTable).ToTable(false, new string[] { "hsn", "description", "uqc", "total_qty", "net_amt", "taxable_amt", "igst", "sgst", "cgst", "cess" });
        }

        /// <summary>
        /// A call to Close() from code also reports UserClosing, which is why the posted callbacks
        /// set excelLoaded before they call Close.
        /// </summary>
        private void GSTR2ExcelExportUI_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                if (excelLoaded)
                    return;
                // After two minutes the close is allowed even if the export has not finished, and
                // the background task keeps running.
                if (DateTime.Now - startDateTime > new TimeSpan(0, 2, 0))
                    return;
                else
                    e.Cancel = true;

            }
        }
    }
}
