/*
 * Writes the purchase register for the chosen period into the Purchase Register sheet of an
 * existing workbook while a marquee form waits. Shown starts ExportPurchaseRegister on a
 * background task. The task opens the file in Excel, gets one row per bill and GST rate from
 * GetRegisterDataTable and writes headings and values cell by cell. It then saves the workbook and
 * leaves Excel visible. Either way the task sets excelLoaded and posts Close to the UI thread, and
 * until then FormClosing holds back user closes for two minutes after Shown.
 */
using System;
using System.Data;
using System.Windows.Forms;
using PriroTro.DataSetRetailTableAdapters;
namespace PriroTro
{
    public partial class Purchase_Register_ExportUI : Form
    {
        /// <summary>
        /// The export task sets this when it ends, so the FormClosing guard stops holding the form
        /// open.
        /// </summary>
        private bool excelLoaded = false;
        private string savePath;
        private UserInputParameters userInput;
        private DateTime startDateTime;
        private readonly string[] series;
        public Purchase_Register_ExportUI(string saveFilePath, UserInputParameters userInputParameters)
        {
            InitializeComponent();
            savePath = saveFilePath;
            userInput = userInputParameters;
            // There are two purchase series slots, and Fill_PurchaseRegister takes them by
            // position.
            series = UserInputUI.Series("", Firm.PurchaseSeries, 2);
        }

        private void Purchase_Register_ExportUI_Shown(object sender, EventArgs e)
        {
            try
            {
                startDateTime = DateTime.Now;
                // Running the export on a task keeps the marquee moving. Errors inside the task
                // are caught in ExportPurchaseRegister, not here.
                System.Threading.Tasks.Task.Factory.StartNew(() => ExportPurchaseRegister(savePath, userInput));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        public void ExportPurchaseRegister(string saveFilePath, UserInputParameters userInputParameters)
        {
            Microsoft.Office.Interop.Excel.Application exapp;
            Microsoft.Office.Interop.Excel.Workbook exwb;
            Microsoft.Office.Interop.Excel._Worksheet exsh;
            Microsoft.Office.Interop.Excel.Range exrg = null;
            try
            {
                object misValue = System.Reflection.Missing.Value;
                exapp = new Microsoft.Office.Interop.Excel.Application();
                exapp.Visible = false;
                // The workbook is opened writable, ignoring any read-only recommendation and kept
                // off the recent-files list, because it is saved in place.
                exwb = exapp.Workbooks.Open(saveFilePath, misValue, false, misValue, misValue, misValue, true, misValue, misValue, misValue, misValue, misValue, false, misValue);
                exapp.Calculation = Microsoft.Office.Interop.Excel.XlCalculation.xlCalculationManual;

                DataTable registerDataTable = GetRegisterDataTable(userInputParameters.Period.FromDate, userInputParameters.Period.ToDate);
                exsh = exwb.Sheets["Purchase Register"];
                // Row 2 takes the column names as headings, the bills follow from row 3.
                exrg = exsh.Range["A2", $@"A{(registerDataTable.Rows.Count + 2)}"];
                for (int j = 0; j < registerDataTable.Columns.Count; j++)
                    exrg.Cells[1, j + 1] = registerDataTable.Columns[j].ColumnName;
                for (int i = 0; i < registerDataTable.Rows.Count; i++)
                {
                    for (int j = 0; j < registerDataTable.Columns.Count; j++)
                    {
                        // Each value is a separate cell write, so the register takes one Excel
                        // call per cell.
                        exrg.Cells[i + 2, j + 1] = registerDataTable.Rows[i][j];
                    }
                }

                exapp.Visible = true;
                try
                {
                    exapp.ActiveWorkbook.Save();
                }
                catch (Exception er)
                {
                    MessageBox.Show($"Can not save file{Environment.NewLine}" + er.Message);
                }
                try
                {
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
                exsh = null;
                exwb = null;
                exapp = null;
                // excelLoaded is set before Close so that FormClosing does not cancel this close.
                BeginInvoke(new Action(() =>
                {
                    excelLoaded = true;
                    Close();
                }));
            }
        }

        /// <summary>
        /// One row per purchase bill and GST rate, in the register's column order.
        /// </summary>
        private DataTable GetRegisterDataTable(DateTime fromDate, DateTime toDate)
        {
            var registerDataTable = new DataSetRetail.GSTR2ExcelDataTable();
            new GSTR2ExcelTableAdapter().Fill_PurchaseRegister(registerDataTable, fromDate, toDate, series[0], series[1]);
            // ToTable with false keeps duplicate rows and only these ten columns, in this order. A
            // name missing from the table makes it throw.
            return new DataView(registerDataTable).ToTable(false, new string[] { PurchaseReportColumnNames.bill_date, PurchaseReportColumnNames.bill_no, PurchaseReportColumnNames.supplier_name, PurchaseReportColumnNames.supplier_gstin, PurchaseReportColumnNames.taxable_amt, PurchaseReportColumnNames.gst_rate, PurchaseReportColumnNames.igst_amt, PurchaseReportColumnNames.cgst_amt, PurchaseReportColumnNames.sgst_amt, PurchaseReportColumnNames.net_amt });
        }

        private void Purchase_Register_ExportUI_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only user closes are checked. Such a close is allowed once excelLoaded is set or two
            // minutes after Shown, and cancelled otherwise.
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
