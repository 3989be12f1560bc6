/*
 * Shows one report in a ReportViewer, using rows passed in or rows it computes itself. With no
 * rows, the Shown handler opens SelectPeriodUI modally, and that dialog's UserInputEntered handler
 * calls GetReportData. GetReportData switches on the tag and either queries the data directly or
 * runs an export form's table method through Export, which disposes the form afterwards. If rows
 * are still null after the dialog, the form closes; otherwise LayoutOf picks the layout and the
 * rows are bound as DataSet1.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using PriroTro.DataSetRetailTableAdapters;

namespace PriroTro
{
    /// <summary>
    /// Shows one report's rows with the layout ReportList names for it. Opened with a tag alone,
    /// it asks for the period with the exports' period dialog and computes the rows itself.
    /// </summary>
    public partial class ReportViewerUI : Form
    {
        /// <summary>
        /// The tag drives the window title, the layout lookup and the switch in GetReportData.
        /// </summary>
        private readonly string _reportName;
        /// <summary>
        /// Stays null until it is passed in or computed; a null after the dialog means there is
        /// nothing to show.
        /// </summary>
        private DataTable _rows;

        /// <summary>
        /// Leaves the rows null, so the form asks for the period when it is shown.
        /// </summary>
        public ReportViewerUI(string reportName) : this(reportName, null)
        {
        }

        /// <summary>
        /// For callers that already hold the rows; the period dialog is then skipped.
        /// </summary>
        internal ReportViewerUI(string reportName, DataTable rows)
        {
            InitializeComponent();
            _reportName = reportName;
            _rows = rows;
            // Underscores become spaces, e.g. "GSTR1_B2B" gives the title "GSTR1 B2B".
            Text = reportName.Replace("_", " ");
        }

        private void ReportViewerUI_Shown(object sender, EventArgs e)
        {
            try
            {
                if (_rows == null)
                {
                    SelectPeriodUI ui = new SelectPeriodUI();
                    // The handler runs while the dialog is still modal, so _rows is set before
                    // ShowDialog returns.
                    ui.UserInputEntered += (s, args) => _rows = GetReportData(args.UserInputParameters);
                    ui.ShowDialog();
                }
                // Still null if the dialog was closed without OK, or if the tag has no case in
                // GetReportData.
                if (_rows == null)
                {
                    Close();
                    return;
                }
                reportViewer1.LocalReport.ReportPath = LayoutOf(_reportName);
                reportViewer1.LocalReport.DataSources.Clear();
                // The name "DataSet1" must match the dataset name in the layout, or the report
                // cannot find its rows.
                reportViewer1.LocalReport.DataSources.Add(new ReportDataSource("DataSet1", _rows));
                reportViewer1.RefreshReport();
            }
            catch (Exception ex)
            {
                // Any failure in the dialog, query or layout shows the full exception text, and
                // the form stays open with an empty viewer.
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// The ReportList layout of a report; two tags are spelt differently from their fields.
        /// </summary>
        internal static string LayoutOf(string reportName)
        {
            if (reportName == "Composition_Sale_DayWise")
                return ReportList.CompositionSaleDayWise;
            if (reportName == "ValidateGSTIN")
                return ReportList.InvalidGSTIN;
            // Otherwise it looks for a public ReportList field named exactly like the tag and
            // reads it with a null target, so that field must be static; with no such field, the
            // tag itself is used as the path.
            FieldInfo field = typeof(ReportList).GetField(reportName);
            return field == null ? reportName : (string)field.GetValue(null);
        }

        /// <summary>
        /// One computation per report tag; the GSTR views take the very tables their exports write.
        /// </summary>
        internal DataTable GetReportData(UserInputParameters input)
        {
            DateTime from = input.Period.FromDate, to = input.Period.ToDate;
            switch (_reportName)
            {
                case "CreditNote_NoteWise":
                case "DebitNote_NoteWise":
                    DataSetRetail.CrDrNoteDataTable notes = new DataSetRetail.CrDrNoteDataTable();
                    if (_reportName == "CreditNote_NoteWise")
                        new CrDrNoteTableAdapter().Fill_CreditNote(notes, from, to);
                    else
                        new CrDrNoteTableAdapter().Fill_DebitNote(notes, from, to);
                    // Projects the notes onto eight columns; false keeps duplicate rows.
                    DataTable lines = new DataView(notes).ToTable(false, "note_no", "note_date", "gstin", "name", "gst_rate", "taxable_amt", "tax1_amt", "tax2_amt");
                    DataSetRetail.AddColumns(lines, typeof(decimal), "gst_amt note_amt");
                    foreach (DataRow row in lines.Rows)
                    {
                        // Example: tax1 9 and tax2 9 give gst_amt 18, and taxable 100 then gives
                        // note_amt 118.
                        row["gst_amt"] = UserInputUI.Amount(row["tax1_amt"]) + UserInputUI.Amount(row["tax2_amt"]);
                        // The cast holds because gst_amt is a decimal column that was assigned
                        // just above.
                        row["note_amt"] = UserInputUI.Amount(row["taxable_amt"]) + (decimal)row["gst_amt"];
                    }
                    // Keys are the note's identity columns, and the three amounts are the columns
                    // to total.
                    return UserInputUI.GroupRows(lines, "note_no note_date gstin name", "taxable_amt gst_amt note_amt");
                case "GSTR1_B2B":
                    // The form is built but never shown; only its B2B table method runs, and
                    // Export disposes the form.
                    return Export(new GSTR1ExcelExportUI("", input, "V1"), ui => ui.GetB2BDataTable(from, to));
                case "GSTR1_B2CL":
                    // Inter-state invoices to unregistered buyers above 2.5 lakh; the export fills
                    // no b2cl rows of its own.
                    DataTable b2c = new DataView(UserInputUI.GetSaleLines(input.Period, UserInputUI.Series("", Firm.SaleSeries, 5)), "ISNULL(customer_gstin,'') = '' AND tax_code = 'C' AND bill_amt > 250000", "", DataViewRowState.CurrentRows).ToTable();
                    return UserInputUI.GroupRows(b2c, "bill_no bill_date bill_amt customer_name gst_rate", "taxable_amt igst_amt");
                case "GSTR1_B2CS":
                    return Export(new GSTR1ExcelExportUI("", input, "V1"), ui => ui.GetB2CSDataTable(from, to));
                case "GSTR1_Nil":
                    return Export(new GSTR1ExcelExportUI("", input, "V1"), ui => ui.GetNilDataTable(from, to));
                case "GSTR1_HSN":
                    return Export(new GSTR1ExcelExportUI("", input, "V1"), ui => ui.GetHSNDataTable(from, to));
                case "GSTR2_3":
                    return Export(new GSTR2ExcelExportUI("", input), ui => ui.GetB2BDataTable(from, to));
                case "GSTR2_7":
                    return Export(new GSTR2ExcelExportUI("", input), ui => ui.GetNilDataTable(from, to));
                case "GSTR2_13":
                    return Export(new GSTR2ExcelExportUI("", input), ui => ui.GetHSNDataTable(from, to));
                case "GSTR_3B":
                    return GSTR3BFigures(input);
                case "GSTR4_4":
                    return Export(new GSTR4AnnualExcelExportUI("", input), ui => ui.GetB2BAnnualDataTable(from, to));
                case "GSTR4_6":
                    // Each figure builds its own export form, and Export disposes it after the
                    // single call.
                    DataTable turnover = new DataTable();
                    DataSetRetail.AddColumns(turnover, typeof(string), "description");
                    DataSetRetail.AddColumns(turnover, typeof(decimal), "turnover");
                    turnover.Rows.Add("Non-taxable turnover", Export(new GSTR4AnnualExcelExportUI("", input), ui => ui.GetNonTaxableTurnover(from, to)));
                    turnover.Rows.Add("Taxable turnover", Export(new GSTR4AnnualExcelExportUI("", input), ui => ui.GetTaxableTurnover(from, to)));
                    return turnover;
                case "Composition_Sale_DayWise":
                    return UserInputUI.GroupRows(UserInputUI.GetSaleLines(input.Period, UserInputUI.Series("", Firm.SaleSeries, 5)), "bill_date", "taxable_amt gst_amt net_sale_amt");
                case "ValidateGSTIN":
                    // Customers and suppliers are stacked into one table, with a party column
                    // telling them apart.
                    DataTable parties = UserInputUI.Query("SELECT 'CUSTOMER' AS party, cus_cd AS code, cus_nm AS name, cus_gstin AS gstin FROM fams0401 UNION ALL SELECT 'SUPPLIER' AS party, sup_cd AS code, sup_nm AS name, sup_gstin AS gstin FROM fams0601");
                    // Clone copies only the schema, so invalid starts with no rows.
                    DataTable invalid = parties.Clone();
                    foreach (DataRow row in parties.Rows)
                    {
                        // Convert.ToString turns DBNull into an empty string, so a missing GSTIN
                        // is skipped like a blank one.
                        string gstin = Convert.ToString(row["gstin"]).Trim();
                        if (gstin != "" && !GSTINValidation.IsGSTINValid(gstin))
                            invalid.ImportRow(row);
                    }
                    // Can be an empty table when every GSTIN is blank or valid.
                    return invalid;
            }
            // An unknown tag returns null, which makes the Shown handler close the form.
            return null;
        }

        /// <summary>
        /// Runs one of an export form's own table methods without showing the form.
        /// </summary>
        private static T Export<TForm, T>(TForm export, Func<TForm, T> method) where TForm : Form
        {
            // The using block disposes the form even when the method throws.
            using (export)
                return method(export);
        }

        /// <summary>
        /// The GSTR-3B export fills a copy of GSTR3B.xlsm from the working directory; the sheet rows
        /// it fills are read back: 3.1 (a) and (c), 4 (A)(5), (B) and (C), and 5.
        /// </summary>
        private static DataTable GSTR3BFigures(UserInputParameters input)
        {
            // A fixed temp name, overwritten on each run.
            string file = Path.Combine(Path.GetTempPath(), "GSTR3B_view.xlsm");
            // A relative path, resolved against the current working directory; a missing template
            // throws, and Shown reports it.
            File.Copy("GSTR3B.xlsm", file, true);
            // The export writes into the copy, so the workbook is read only after it has finished.
            using (GSTR3BExcelExportUI export = new GSTR3BExcelExportUI(file, input))
                export.ExportGSTR3B(file, input);
            DataTable figures = new DataTable();
            DataSetRetail.AddColumns(figures, typeof(string), "A");
            // Columns A to F mirror the sheet's letters: A holds the row label, and B to F hold
            // the amounts.
            DataSetRetail.AddColumns(figures, typeof(decimal), "B C D E F");
            using (FileStream stream = File.OpenRead(file))
            {
                ISheet sheet = new XSSFWorkbook(stream).GetSheet("GSTR-3B");
                foreach (int rowNumber in new[] { 5, 7, 13, 14, 15, 19 })
                {
                    // The listed numbers are one-based sheet rows; e.g. row 5 is index 4.
                    IRow row = sheet.GetRow(rowNumber - 1);
                    // Adding one value fills only A; B to F stay DBNull until a numeric cell is
                    // found.
                    DataRow figure = figures.Rows.Add(Convert.ToString(row.GetCell(0)));
                    // Column indexes match between sheet and table, because A is column 0 in both.
                    for (int column = 1; column <= 5; column++)
                        if (row.GetCell(column)?.CellType == CellType.Numeric)
                            figure[column] = (decimal)row.GetCell(column).NumericCellValue;
                }
            }
            return figures;
        }
    }
}
