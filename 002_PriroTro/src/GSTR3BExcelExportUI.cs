/*
 * Fills the GSTR-3B sheet of an existing workbook for the chosen period while a marquee form
 * waits. Shown starts ExportGSTR3B on a background task. The task opens the file in Excel and
 * writes outward supplies through AddOutward, then ITC with its reversals, then exempt purchases,
 * using Sum for column totals. It then saves the workbook and leaves Excel visible. On success or
 * failure the task sets excelLoaded and posts Close back to the UI thread. Until then, FormClosing
 * refuses a user close for two minutes after Shown.
 */
using System;
using System.Data;
using System.Windows.Forms;
using PriroTro.DataSetRetailTableAdapters;
namespace PriroTro
{
    public partial class GSTR3BExcelExportUI : Form
    {
        /// <summary>
        /// The export task sets this once it is done, and from then on FormClosing lets any user
        /// close through.
        /// </summary>
        private bool excelLoaded = false;
        private string savePath;
        private UserInputParameters userInput;
        private DateTime startDateTime;
        private readonly string[] saleSeries;
        private readonly string[] purchaseSeries;
        public GSTR3BExcelExportUI(string saveFilePath, UserInputParameters userInputParameters)
        {
            InitializeComponent();
            savePath = saveFilePath;
            userInput = userInputParameters;
            // The series slots as the reports fill them from Firm.
            saleSeries = UserInputUI.Series("", Firm.SaleSeries, 5);
            purchaseSeries = UserInputUI.Series("", Firm.PurchaseSeries, 2);
        }

        private void GSTR3BExcelExportUI_Shown(object sender, EventArgs e)
        {
            try
            {
                startDateTime = DateTime.Now;
                // The export runs off the UI thread so the marquee keeps moving. This catch only
                // covers starting the task; errors inside it are handled in ExportGSTR3B.
                System.Threading.Tasks.Task.Factory.StartNew(() => ExportGSTR3B(savePath, userInput));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        public void ExportGSTR3B(string saveFilePath, UserInputParameters userInputParameters)
        {
            Microsoft.Office.Interop.Excel.Application exapp;
            Microsoft.Office.Interop.Excel.Workbook exwb;
            Microsoft.Office.Interop.Excel._Worksheet exsh;
            Microsoft.Office.Interop.Excel.Range exrg = null;
            try
            {
                DateTime fromDate = userInputParameters.Period.FromDate;
                DateTime toDate = userInputParameters.Period.ToDate;
                object misValue = System.Reflection.Missing.Value;
                exapp = new Microsoft.Office.Interop.Excel.Application();
                exapp.Visible = false;
                // The workbook is opened writable, ignoring any read-only recommendation and kept
                // off the recent-files list, because the cells are saved back into this same file.
                exwb = exapp.Workbooks.Open(saveFilePath, misValue, false, misValue, misValue, misValue, true, misValue, misValue, misValue, misValue, misValue, false, misValue);
                exapp.Calculation = Microsoft.Office.Interop.Excel.XlCalculation.xlCalculationManual;
                exsh = exwb.Sheets["GSTR-3B"];

                // 3.1 (a) and (c): sales less customer credit notes. Row 5 takes taxable value,
                // IGST, CGST, SGST and cess; row 7 the nil rated and exempt value.
                var saleAdapter = new GSTR1ExcelTableAdapter();
                var sales = new DataSetRetail.GSTR1ExcelDataTable();
                decimal[] outward = new decimal[5];
                saleAdapter.Fill_GSTR1_B2B(sales, fromDate, toDate, saleSeries[0], saleSeries[1], saleSeries[2], saleSeries[3], saleSeries[4]);
                AddOutward(outward, sales.Select(), 1);
                saleAdapter.Fill_GSTR1_B2CS(sales, fromDate, toDate, saleSeries[0], saleSeries[1], saleSeries[2], saleSeries[3], saleSeries[4]);
                AddOutward(outward, sales.Select(), 1);
                var creditNotes = new DataSetRetail.CrDrNoteDataTable();
                new CrDrNoteTableAdapter().Fill_CreditNote(creditNotes, fromDate, toDate);
                // Credit notes with a non-zero rate are subtracted with sign -1. The zero-rate
                // ones come off the nil figure in B7 instead.
                AddOutward(outward, creditNotes.Select("gst_rate<>0"), -1);
                exrg = exsh.Range["B5", "F5"];
                // Slot j of outward lands in column B plus j, so the taxable value goes in B5 and
                // cess in F5.
                for (int j = 0; j < outward.Length; j++)
                    exrg.Cells[1, j + 1] = outward[j];

                saleAdapter.Fill_GSTR1_Nil(sales, fromDate, toDate, saleSeries[0], saleSeries[1], saleSeries[2], saleSeries[3], saleSeries[4]);
                exrg = exsh.Range["B7", "B7"];
                // For example, nil sales of 10,000 less zero-rate credit notes of 1,500 put 8,500
                // in B7.
                exrg.Cells[1, 1] = Sum(sales, "taxable_amt", "") - Sum(creditNotes, "taxable_amt", "gst_rate=0");

                // 4: ITC on purchases (A)(5), reversed by supplier debit notes (B), net (C).
                var purchaseAdapter = new GSTR2ExcelTableAdapter();
                var purchases = new DataSetRetail.GSTR2ExcelDataTable();
                purchaseAdapter.Fill_GSTR2_B2B(purchases, fromDate, toDate, purchaseSeries[0], purchaseSeries[1]);
                // The order IGST, CGST, SGST, cess matches the reversed slots and columns B to E.
                decimal[] itc = new decimal[] { Sum(purchases, "igst", ""), Sum(purchases, "cgst", ""), Sum(purchases, "sgst", ""), Sum(purchases, "cess", "") };
                decimal[] reversed = new decimal[4];
                var debitNotes = new DataSetRetail.CrDrNoteDataTable();
                new CrDrNoteTableAdapter().Fill_DebitNote(debitNotes, fromDate, toDate);
                foreach (DataRow row in debitNotes.Rows)
                {
                    // As on the GSTR-2 cdnr sheet: an inter-state note's tax is twice tax1_amt.
                    decimal tax1 = row["tax1_amt"] != DBNull.Value ? Convert.ToDecimal(row["tax1_amt"]) : 0;
                    // A note whose state code differs from the firm's is treated as inter-state,
                    // so a tax1_amt of 90 reverses 180 of IGST. Otherwise tax1_amt goes to CGST
                    // and tax2_amt to SGST. Cess is reversed either way, and null amounts count as
                    // zero.
                    if (Convert.ToString(row["state_code"]) != Firm.FirmStateCode)
                        reversed[0] += tax1 * 2;
                    else
                    {
                        reversed[1] += tax1;
                        reversed[2] += row["tax2_amt"] != DBNull.Value ? Convert.ToDecimal(row["tax2_amt"]) : 0;
                    }
                    reversed[3] += row["cess"] != DBNull.Value ? Convert.ToDecimal(row["cess"]) : 0;
                }
                // Rows 13, 14 and 15 take ITC, reversal and net. For example, IGST ITC of 1,000
                // with 180 reversed puts 1,000, 180 and 820 down column B.
                exrg = exsh.Range["B13", "E15"];
                for (int j = 0; j < itc.Length; j++)
                {
                    exrg.Cells[1, j + 1] = itc[j];
                    exrg.Cells[2, j + 1] = reversed[j];
                    exrg.Cells[3, j + 1] = itc[j] - reversed[j];
                }

                // 5: exempt and nil rated purchases; tax_code 'C' is inter-state.
                purchaseAdapter.Fill_GSTR2_Nil(purchases, fromDate, toDate, purchaseSeries[0], purchaseSeries[1]);
                exrg = exsh.Range["B19", "C19"];
                exrg.Cells[1, 1] = Sum(purchases, "purch_invoice_value", "tax_code='C'");
                exrg.Cells[1, 2] = Sum(purchases, "purch_invoice_value", "tax_code<>'C'");

                exapp.Visible = true;
                try
                {
                    // A failed save is only reported; the form is still closed below.
                    exapp.ActiveWorkbook.Save();
                }
                catch (Exception er)
                {
                    MessageBox.Show($"Can not save file{Environment.NewLine}" + er.Message);
                }
                try
                {
                    // Close must run on the UI thread, so it is posted. excelLoaded is set first
                    // so that the FormClosing guard lets this close through.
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
                // An error whose text holds both this code and COMException is reported as Excel
                // not being installed. Any other error is shown in full.
                if (Convert.ToString(err).Contains("0x80040154") && Convert.ToString(err).Contains(".COMException"))
                    MessageBox.Show("Microsoft Excel not installed on this computer.", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show(err.ToString());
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
        /// Adds taxable value, IGST, CGST, SGST and cess of sale or credit-note rows, the tax worked
        /// out from rate and place of supply as the GSTR-1 JSON export does.
        /// </summary>
        private static void AddOutward(decimal[] sums, DataRow[] rows, int sign)
        {
            foreach (DataRow row in rows)
            {
                // The taxable value is rounded to two places before any tax is worked out from it.
                // The rate is read through Convert.ToInt32, so a fractional rate is rounded to a
                // whole number.
                decimal taxable = Math.Round(Convert.ToDecimal(row["taxable_amt"]), 2);
                decimal rate = Convert.ToInt32(row["gst_rate"]);
                sums[0] += sign * taxable;
                // The first two characters of the trimmed place of supply are compared with the
                // firm's state code, so pos must hold at least two characters.
                if (Convert.ToString(row["pos"]).Trim().Substring(0, 2) != Firm.FirmStateCode)
                    sums[1] += sign * Math.Round(rate * taxable / 100M, 2);
                else
                {
                    // For example, at 18% on 1,000.00 intra-state, each half is 90.00 and goes to
                    // CGST and SGST; inter-state, the same row gives 180.00 IGST. The rate stays
                    // decimal, so 5% halves to 2.5%.
                    decimal half = Math.Round(rate / 2 * taxable / 100M, 2);
                    sums[2] += sign * half;
                    sums[3] += sign * half;
                }
                sums[4] += sign * Math.Round(Convert.ToDecimal(row["cess"]), 2);
            }
        }

        private static decimal Sum(DataTable table, string column, string filter)
        {
            // An empty filter takes every row. When no row matches, Compute returns DBNull and the
            // sum is 0.
            object total = table.Compute("SUM(" + column + ")", filter);
            return total == DBNull.Value ? 0 : Convert.ToDecimal(total);
        }

        private void GSTR3BExcelExportUI_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only user closes are held back. Such a close is allowed once the export is done or
            // once more than two minutes have passed since Shown.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                if (excelLoaded)
                    return;
                if (DateTime.Now - startDateTime > new TimeSpan(0, 2, 0))
                    return;
                else
                    e.Cancel = true;
            }
        }
    }
}
