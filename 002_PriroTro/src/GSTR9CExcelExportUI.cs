/*
 * Fills an existing GSTR-9C Excel workbook with totals drawn from sales, purchase, import and
 * debit-note queries, while a small wait form with a marquee bar stays on screen. The constructor
 * copies the firm's sale and purchase series characters into fixed slots. When the form is shown,
 * the export runs on a background task: it opens the workbook through Excel interop, writes sheet
 * by sheet, and then makes Excel visible. Outward-supply tax totals are built on one sheet and
 * carried in locals into later sheets. The form blocks user closing until the export ends or three
 * minutes pass, and the task closes it through BeginInvoke on the UI thread.
 */
using System;
using System.Data;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;


namespace PriroTro
{
    public class GSTR9CExcelExportUI : Form
    {
        /// <summary>
        /// Set true once the export ends, on success or failure. FormClosing reads it to let a
        /// close go through, so it must be true before Close is called.
        /// </summary>
        private bool excelLoaded = false;
        /// <summary>
        /// Path of the workbook that Excel opens and writes into; the workbook is left open in
        /// Excel for the user rather than saved here.
        /// </summary>
        private string savePath;
        private UserInputParameters userInput;
        /// <summary>
        /// Stamped in the Shown handler; FormClosing measures its three-minute grace period from
        /// this moment.
        /// </summary>
        private DateTime startDateTime;
        /// <summary>
        /// Each slot holds one character of the firm's series or a single space. The five sale
        /// slots and two purchase slots are passed by position to the table-adapter queries.
        /// </summary>
        string[] seriesSale = { " ", " ", " ", " ", " " }, seriesPurchase = { " ", " " };

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// InitializeComponent runs first so the controls exist; the arguments are then stored and
        /// the series strings split into slots.
        /// </summary>
        public GSTR9CExcelExportUI(string saveFilePath, UserInputParameters userInputParameters)
        {
            InitializeComponent();

            savePath = saveFilePath;
            userInput = userInputParameters;

            {
                int index = 0;
                // Each character of SaleSeries goes to the slot at its own position, and
                // whitespace characters keep the default space. For example, "A B" gives {"A","
                // ","B"," "," "}.
                foreach (var ch in Firm.SaleSeries.ToCharArray())
                {
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(ch)))
                        seriesSale[index] = Convert.ToString(ch);

                    index++;
                }
                index = 0;
                // Same mapping for PurchaseSeries, but the loop stops after two characters because
                // only two purchase slots exist; any further characters are ignored.
                foreach (var ch in Firm.PurchaseSeries.ToCharArray())
                {
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(ch)))
                        seriesPurchase[index] = Convert.ToString(ch);

                    index++;
                    if (index >= 2)
                        break;
                }
            }
        }

        /// <summary>
        /// Starts the export when the form first appears, so the wait screen is painted before the
        /// work begins.
        /// </summary>
        private void GSTR9CExcelExportUI_Shown(object sender, EventArgs e)
        {
            try
            {
                startDateTime = DateTime.Now;
                // The export runs off the UI thread so the marquee keeps animating. The task is
                // not awaited, so this catch only sees errors from starting it; errors inside
                // ExportGSTR9C go to that method's own catch.
                Task.Factory.StartNew(() => ExportGSTR9C(savePath, userInput));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        #region export excel functions

        /// <summary>
        /// Opens the workbook and fills six sheets in a fixed order from table-adapter queries,
        /// then shows Excel and closes this form. Any exception skips the remaining sheets and goes
        /// to the catch, which reports it and still closes the form.
        /// </summary>
        public void ExportGSTR9C(string saveFilePath, UserInputParameters userInputParameters)
        {
            // Running totals of taxable value and CGST, SGST and IGST. They are filled on PT II
            // (5) and reused on PT II (7) and PT III (9), so those blocks must stay in this order.
            decimal ebitcgst = 0, ebitsgst = 0, ebitigst = 0, ebited = 0;
            Microsoft.Office.Interop.Excel.Application excelObj = null;
            Microsoft.Office.Interop.Excel.Workbook excelBook;
            Microsoft.Office.Interop.Excel._Worksheet excelSheet;
            Microsoft.Office.Interop.Excel.Range excelRange = null;

            try
            {
                string fileNameAndPath = saveFilePath;
                DateTime dtStartPeriod = userInputParameters.Period.FromDate;
                DateTime dtEndPeriod = userInputParameters.Period.ToDate;

                // Each run starts a new Excel instance and opens the existing file at
                // saveFilePath; the Type.Missing arguments take Excel's defaults.
                excelObj = new Microsoft.Office.Interop.Excel.Application();
                excelBook = excelObj.Workbooks.Open(fileNameAndPath, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);


                // Debit-note rows for the period are loaded once and shared by the PT IV (12) and
                // PT IV (14) blocks, which subtract them from their totals.
                PriroTro.DataSetRetail.CrDrNoteDataTable dataTableCrDrNote = new PriroTro.DataSetRetail.CrDrNoteDataTable();
                PriroTro.DataSetRetailTableAdapters.CrDrNoteTableAdapter taCrDr = new PriroTro.DataSetRetailTableAdapters.CrDrNoteTableAdapter();
                taCrDr.Fill_GSTR9_DebitNote(dataTableCrDrNote, dtStartPeriod, dtEndPeriod);

                {
                    // Cells are indexed within a range anchored at A1, so Cells[row, col] matches
                    // sheet coordinates: Cells[9, 4] is D9.
                    excelSheet = excelBook.Sheets["Home"];
                    excelRange = excelSheet.Range["A1", "D14"];

                    excelRange.Cells[9, 4] = Firm.FirmGSTIN;
                    // The first four characters of FirmYear pick a year label, and any other year
                    // leaves D10 untouched. A FirmYear shorter than four characters throws and
                    // lands in the outer catch.
                    if (Firm.FirmYear.Substring(0, 4) == "2017") excelRange.Cells[10, 4] = "2017-18";
                    else if (Firm.FirmYear.Substring(0, 4) == "2018") excelRange.Cells[10, 4] = "2018-19";
                    else if (Firm.FirmYear.Substring(0, 4) == "2019") excelRange.Cells[10, 4] = "2019-20";
                    else if (Firm.FirmYear.Substring(0, 4) == "2020") excelRange.Cells[10, 4] = "2020-21";
                    excelRange.Cells[12, 4] = Firm.FirmName;
                }

                {
                    excelSheet = excelBook.Sheets["PT II (5)"];
                    excelRange = excelSheet.Range["A1", "H23"];

                    // 4A and 4B are queried with the five sale series slots; the import query
                    // takes only the period.
                    System.Data.DataTable DataTable_4A = new PriroTro.DataSetRetailTableAdapters.GSTR9TableAdapter().GetData_GSTR9_4A(dtStartPeriod, dtEndPeriod, seriesSale[0], seriesSale[1], seriesSale[2], seriesSale[3], seriesSale[4]);
                    System.Data.DataTable DataTable_4B = new PriroTro.DataSetRetailTableAdapters.GSTR9TableAdapter().GetData_GSTR9_4B(dtStartPeriod, dtEndPeriod, seriesSale[0], seriesSale[1], seriesSale[2], seriesSale[3], seriesSale[4]);
                    System.Data.DataTable DataTable_4AImport = new PriroTro.DataSetRetailTableAdapters.GSTR9TableAdapter().GetData_GSTR9_4I(dtStartPeriod, dtEndPeriod);

                    // DataTable.Compute returns DBNull when no rows match, and the conversions
                    // below turn that into 0.
                    object sumTaxable = DataTable_4A.Compute("SUM(taxable_amt)", "");
                    object sumigst = DataTable_4A.Compute("SUM(igst)", "");
                    object sumsgst = DataTable_4A.Compute("SUM(sgst)", "");
                    // CGST is taken from the SGST sum, so the two always carry equal values in
                    // these totals.
                    object sumcgst = sumsgst;

                    object sumTaxableB = DataTable_4B.Compute("SUM(taxable_amt)", "");
                    object sumigstB = DataTable_4B.Compute("SUM(igst)", "");
                    object sumsgstB = DataTable_4B.Compute("SUM(sgst)", "");
                    object sumcgstB = sumsgstB;

                    object sumTaxableI = DataTable_4AImport.Compute("SUM(taxable_amt)", "");
                    object sumigstI = DataTable_4AImport.Compute("SUM(igst)", "");
                    object sumsgstI = DataTable_4AImport.Compute("SUM(sgst)", "");
                    object sumcgstI = sumsgstI;

                    // The 4A and 4B sums are added and the import sums subtracted. Example: 4A
                    // taxable 1000 and SGST 90, plus imports taxable 200 and IGST 36, with all
                    // else empty, gives ebited 800, ebitcgst 90, ebitsgst 90 and ebitigst -36.
                    ebited += sumTaxable == DBNull.Value ? 0 : Convert.ToDecimal(sumTaxable);
                    ebitcgst += sumcgst == DBNull.Value ? 0 : Convert.ToDecimal(sumcgst);
                    ebitsgst += sumsgst == DBNull.Value ? 0 : Convert.ToDecimal(sumsgst);
                    ebitigst += sumigst == DBNull.Value ? 0 : Convert.ToDecimal(sumigst);

                    ebited += sumTaxableB == DBNull.Value ? 0 : Convert.ToDecimal(sumTaxableB);
                    ebitcgst += sumcgstB == DBNull.Value ? 0 : Convert.ToDecimal(sumcgstB);
                    ebitsgst += sumsgstB == DBNull.Value ? 0 : Convert.ToDecimal(sumsgstB);
                    ebitigst += sumigstB == DBNull.Value ? 0 : Convert.ToDecimal(sumigstB);

                    ebited -= sumTaxableI == DBNull.Value ? 0 : Convert.ToDecimal(sumTaxableI);
                    ebitcgst -= sumcgstI == DBNull.Value ? 0 : Convert.ToDecimal(sumcgstI);
                    ebitsgst -= sumsgstI == DBNull.Value ? 0 : Convert.ToDecimal(sumsgstI);
                    ebitigst -= sumigstI == DBNull.Value ? 0 : Convert.ToDecimal(sumigstI);

                    // H6 and H22 both get the grand total of taxable value and all three taxes;
                    // with the figures above that is 944.
                    excelRange.Cells[6, 8] = ebitcgst + ebitsgst + ebitigst + ebited;
                    excelRange.Cells[22, 8] = ebitcgst + ebitsgst + ebitigst + ebited;
                }

                {
                    excelSheet = excelBook.Sheets["PT II (7)"];
                    excelRange = excelSheet.Range["A1", "G11"];

                    // The same grand total is written to G11 of PT II (7).
                    excelRange.Cells[11, 7] = ebitcgst + ebitsgst + ebitigst + ebited;
                }

                {
                    excelSheet = excelBook.Sheets["PT III (9)"];
                    excelRange = excelSheet.Range["A1", "I24"];
                    // Sale-series rows for the period; they are split by gst_rate below.
                    System.Data.DataTable DataTable_Hsn = new PriroTro.DataSetRetailTableAdapters.GSTR9TableAdapter().GetData_GSTR9C_9(dtStartPeriod, dtEndPeriod, seriesSale[0], seriesSale[1], seriesSale[2], seriesSale[3], seriesSale[4]);

                    // Each of the rates 5, 12, 18, 28 and 3 gets its own filtered sums, so rows
                    // with any other rate are not counted in these rate rows.
                    object sumGst5n = DataTable_Hsn.Compute("SUM(taxable_amt)", "gst_rate=5");
                    object sumGst12n = DataTable_Hsn.Compute("SUM(taxable_amt)", "gst_rate=12");
                    object sumGst18n = DataTable_Hsn.Compute("SUM(taxable_amt)", "gst_rate=18");
                    object sumGst28n = DataTable_Hsn.Compute("SUM(taxable_amt)", "gst_rate=28");
                    object sumGst3n = DataTable_Hsn.Compute("SUM(taxable_amt)", "gst_rate=3");

                    object sumGst5s = DataTable_Hsn.Compute("SUM(sgst)", "gst_rate=5");
                    object sumGst12s = DataTable_Hsn.Compute("SUM(sgst)", "gst_rate=12");
                    object sumGst18s = DataTable_Hsn.Compute("SUM(sgst)", "gst_rate=18");
                    object sumGst28s = DataTable_Hsn.Compute("SUM(sgst)", "gst_rate=28");
                    object sumGst3s = DataTable_Hsn.Compute("SUM(sgst)", "gst_rate=3");

                    object sumGst5c = DataTable_Hsn.Compute("SUM(cgst)", "gst_rate=5");
                    object sumGst12c = DataTable_Hsn.Compute("SUM(cgst)", "gst_rate=12");
                    object sumGst18c = DataTable_Hsn.Compute("SUM(cgst)", "gst_rate=18");
                    object sumGst28c = DataTable_Hsn.Compute("SUM(cgst)", "gst_rate=28");
                    object sumGst3c = DataTable_Hsn.Compute("SUM(cgst)", "gst_rate=3");

                    object sumGst5i = DataTable_Hsn.Compute("SUM(igst)", "gst_rate=5");
                    object sumGst12i = DataTable_Hsn.Compute("SUM(igst)", "gst_rate=12");
                    object sumGst18i = DataTable_Hsn.Compute("SUM(igst)", "gst_rate=18");
                    object sumGst28i = DataTable_Hsn.Compute("SUM(igst)", "gst_rate=28");
                    object sumGst3i = DataTable_Hsn.Compute("SUM(igst)", "gst_rate=3");


                    // Import rows are queried again because DataTable_4AImport from the earlier
                    // block is out of scope here.
                    System.Data.DataTable DataTable_Import = new PriroTro.DataSetRetailTableAdapters.GSTR9TableAdapter().GetData_GSTR9_4I(dtStartPeriod, dtEndPeriod);

                    object SumGst5n_Import = DataTable_Import.Compute("SUM(taxable_amt)", "gst_rate=5");
                    object SumGst5i_Import = DataTable_Import.Compute("SUM(igst)", "gst_rate=5");
                    object SumGst5s_Import = DataTable_Import.Compute("SUM(sgst)", "gst_rate=5");
                    object SumGst5c_Import = SumGst5s_Import;

                    object SumGst12n_Import = DataTable_Import.Compute("SUM(taxable_amt)", "gst_rate=12");
                    object SumGst12i_Import = DataTable_Import.Compute("SUM(igst)", "gst_rate=12");
                    object SumGst12s_Import = DataTable_Import.Compute("SUM(sgst)", "gst_rate=12");
                    object SumGst12c_Import = SumGst12s_Import;

                    object SumGst18n_Import = DataTable_Import.Compute("SUM(taxable_amt)", "gst_rate=18");
                    object SumGst18i_Import = DataTable_Import.Compute("SUM(igst)", "gst_rate=18");
                    object SumGst18s_Import = DataTable_Import.Compute("SUM(sgst)", "gst_rate=18");
                    object SumGst18c_Import = SumGst18s_Import;

                    object SumGst28n_Import = DataTable_Import.Compute("SUM(taxable_amt)", "gst_rate=28");
                    object SumGst28i_Import = DataTable_Import.Compute("SUM(igst)", "gst_rate=28");
                    object SumGst28s_Import = DataTable_Import.Compute("SUM(sgst)", "gst_rate=28");
                    object SumGst28c_Import = SumGst28s_Import;

                    object SumGst3n_Import = DataTable_Import.Compute("SUM(taxable_amt)", "gst_rate=3");
                    object SumGst3i_Import = DataTable_Import.Compute("SUM(igst)", "gst_rate=3");
                    object SumGst3s_Import = DataTable_Import.Compute("SUM(sgst)", "gst_rate=3");
                    object SumGst3c_Import = SumGst3s_Import;

                    // Each rate row gets net figures, sales minus imports: C holds taxable value,
                    // E CGST, F SGST and G IGST. Rows 7, 9, 11, 13 and 15 hold rates 5, 12, 18, 28
                    // and 3. Example: 5% taxable 500 with imports of 100 writes 400 to C7.
                    excelRange.Cells[7, 3] = (sumGst5n == DBNull.Value ? 0 : Convert.ToDecimal(sumGst5n)) - (SumGst5n_Import == DBNull.Value ? 0 : Convert.ToDecimal(SumGst5n_Import));
                    excelRange.Cells[7, 5] = (sumGst5c == DBNull.Value ? 0 : Convert.ToDecimal(sumGst5c)) - (SumGst5c_Import == DBNull.Value ? 0 : Convert.ToDecimal(SumGst5c_Import));
                    excelRange.Cells[7, 6] = (sumGst5s == DBNull.Value ? 0 : Convert.ToDecimal(sumGst5s)) - (SumGst5s_Import == DBNull.Value ? 0 : Convert.ToDecimal(SumGst5s_Import));
                    excelRange.Cells[7, 7] = (sumGst5i == DBNull.Value ? 0 : Convert.ToDecimal(sumGst5i)) - (SumGst5i_Import == DBNull.Value ? 0 : Convert.ToDecimal(SumGst5i_Import));

                    excelRange.Cells[9, 3] = (sumGst12n == DBNull.Value ? 0 : Convert.ToDecimal(sumGst12n)) - (SumGst12n_Import == DBNull.Value ? 0 : Convert.ToDecimal(SumGst12n_Import));
                    excelRange.Cells[9, 5] = (sumGst12c == DBNull.Value ? 0 : Convert.ToDecimal(sumGst12c)) - (SumGst12c_Import == DBNull.Value ? 0 : Convert.ToDecimal(SumGst12c_Import));
                    excelRange.Cells[9, 6] = (sumGst12s == DBNull.Value ? 0 : Convert.ToDecimal(sumGst12s)) - (SumGst12s_Import == DBNull.Value ? 0 : Convert.ToDecimal(SumGst12s_Import));
                    excelRange.Cells[9, 7] = (sumGst12i == DBNull.Value ? 0 : Convert.ToDecimal(sumGst12i)) - (SumGst12i_Import == DBNull.Value ? 0 : Convert.ToDecimal(SumGst12i_Import));

                    excelRange.Cells[11, 3] = (sumGst18n == DBNull.Value ? 0 : Convert.ToDecimal(sumGst18n)) - (SumGst18n_Import == DBNull.Value ? 0 : Convert.ToDecimal(SumGst18n_Import));
                    excelRange.Cells[11, 5] = (sumGst18c == DBNull.Value ? 0 : Convert.ToDecimal(sumGst18c)) - (SumGst18c_Import == DBNull.Value ? 0 : Convert.ToDecimal(SumGst18c_Import));
                    excelRange.Cells[11, 6] = (sumGst18s == DBNull.Value ? 0 : Convert.ToDecimal(sumGst18s)) - (SumGst18s_Import == DBNull.Value ? 0 : Convert.ToDecimal(SumGst18s_Import));
                    excelRange.Cells[11, 7] = (sumGst18i == DBNull.Value ? 0 : Convert.ToDecimal(sumGst18i)) - (SumGst18i_Import == DBNull.Value ? 0 : Convert.ToDecimal(SumGst18i_Import));

                    excelRange.Cells[13, 3] = (sumGst28n == DBNull.Value ? 0 : Convert.ToDecimal(sumGst28n)) - (SumGst28n_Import == DBNull.Value ? 0 : Convert.ToDecimal(SumGst28n_Import));
                    excelRange.Cells[13, 5] = (sumGst28c == DBNull.Value ? 0 : Convert.ToDecimal(sumGst28c)) - (SumGst28c_Import == DBNull.Value ? 0 : Convert.ToDecimal(SumGst28c_Import));
                    excelRange.Cells[13, 6] = (sumGst28s == DBNull.Value ? 0 : Convert.ToDecimal(sumGst28s)) - (SumGst28s_Import == DBNull.Value ? 0 : Convert.ToDecimal(SumGst28s_Import));
                    excelRange.Cells[13, 7] = (sumGst28i == DBNull.Value ? 0 : Convert.ToDecimal(sumGst28i)) - (SumGst28i_Import == DBNull.Value ? 0 : Convert.ToDecimal(SumGst28i_Import));

                    excelRange.Cells[15, 3] = (sumGst3n == DBNull.Value ? 0 : Convert.ToDecimal(sumGst3n)) - (SumGst3n_Import == DBNull.Value ? 0 : Convert.ToDecimal(SumGst3n_Import));
                    excelRange.Cells[15, 5] = (sumGst3c == DBNull.Value ? 0 : Convert.ToDecimal(sumGst3c)) - (SumGst3c_Import == DBNull.Value ? 0 : Convert.ToDecimal(SumGst3c_Import));
                    excelRange.Cells[15, 6] = (sumGst3s == DBNull.Value ? 0 : Convert.ToDecimal(sumGst3s)) - (SumGst3s_Import == DBNull.Value ? 0 : Convert.ToDecimal(SumGst3s_Import));
                    excelRange.Cells[15, 7] = (sumGst3i == DBNull.Value ? 0 : Convert.ToDecimal(sumGst3i)) - (SumGst3i_Import == DBNull.Value ? 0 : Convert.ToDecimal(SumGst3i_Import));

                    // Row 23 takes the tax totals accumulated on PT II (5), not a sum of the rate
                    // rows above.
                    excelRange.Cells[23, 5] = ebitcgst;
                    excelRange.Cells[23, 6] = ebitsgst;
                    excelRange.Cells[23, 7] = ebitigst;
                }

                {
                    excelSheet = excelBook.Sheets["PT IV (12)"];
                    excelRange = excelSheet.Range["A1", "H11"];

                    // Purchase-series query using the two purchase slots.
                    System.Data.DataTable DataTableB2c = new PriroTro.DataSetRetailTableAdapters.GSTR9TableAdapter().GetData_GSTR9C_12(dtStartPeriod, dtEndPeriod, seriesPurchase[0], seriesPurchase[1]);

                    object sumIgst_b2c = DataTableB2c.Compute("SUM(igst)", "");
                    object sumSgst_b2c = DataTableB2c.Compute("SUM(sgst)", "");
                    object sumCgst_b2c = sumSgst_b2c;

                    object sumIgst_cdn = dataTableCrDrNote.Compute("SUM(igst)", "");
                    object sumSgst_cdn = dataTableCrDrNote.Compute("SUM(sgst)", "");
                    object sumCgst_cdn = sumSgst_cdn;

                    // Net tax is the query's sum less the debit-note sum, with CGST again equal to
                    // SGST. H6 and H10 both get the combined figure.
                    decimal sumSgst = (sumSgst_b2c == DBNull.Value ? 0 : Convert.ToDecimal(sumSgst_b2c)) - (sumSgst_cdn == DBNull.Value ? 0 : Convert.ToDecimal(sumSgst_cdn));
                    decimal sumCgst = (sumCgst_b2c == DBNull.Value ? 0 : Convert.ToDecimal(sumCgst_b2c)) - (sumCgst_cdn == DBNull.Value ? 0 : Convert.ToDecimal(sumCgst_cdn));
                    decimal sumIgst = (sumIgst_b2c == DBNull.Value ? 0 : Convert.ToDecimal(sumIgst_b2c)) - (sumIgst_cdn == DBNull.Value ? 0 : Convert.ToDecimal(sumIgst_cdn));

                    excelRange.Cells[6, 8] = sumCgst + sumSgst + sumIgst;
                    excelRange.Cells[10, 8] = sumCgst + sumSgst + sumIgst;
                }

                {
                    excelSheet = excelBook.Sheets["PT IV (14)"];
                    excelRange = excelSheet.Range["A1", "H24"];
                    // Accumulates the net tax of the three groups below for H24.
                    decimal totalTax = 0;

                    System.Data.DataTable DataTable6bT = new PriroTro.DataSetRetailTableAdapters.GSTR9TableAdapter().GetData_GSTR9_6B_T(dtStartPeriod, dtEndPeriod, seriesPurchase[0], seriesPurchase[1]);
                    object sumTaxableT = DataTable6bT.Compute("SUM(taxable_amt)", "");
                    object sumIgstT = DataTable6bT.Compute("SUM(igst)", "");
                    object sumSgstT = DataTable6bT.Compute("SUM(sgst)", "");
                    object sumCgstT = sumSgstT;

                    object sumTaxable_cdn = dataTableCrDrNote.Compute("SUM(taxable_amt)", "");
                    object sumIgst_cdn = dataTableCrDrNote.Compute("SUM(igst)", "");
                    object sumSgst_cdn = dataTableCrDrNote.Compute("SUM(sgst)", "");
                    object sumCgst_cdn = sumSgst_cdn;

                    // Only this T group is reduced by debit notes; the C and E groups below are
                    // written as queried.
                    decimal netTaxableT = (sumTaxableT == DBNull.Value ? 0 : Convert.ToDecimal(sumTaxableT)) - (sumTaxable_cdn == DBNull.Value ? 0 : Convert.ToDecimal(sumTaxable_cdn));
                    excelRange.Cells[6, 4] = netTaxableT;

                    // netCgstT and netSgstT both come from the sgst column, so the tax total is
                    // twice sgst plus igst.
                    decimal netCgstT = (sumCgstT == DBNull.Value ? 0 : Convert.ToDecimal(sumCgstT)) - (sumCgst_cdn == DBNull.Value ? 0 : Convert.ToDecimal(sumCgst_cdn));
                    decimal netSgstT = (sumSgstT == DBNull.Value ? 0 : Convert.ToDecimal(sumSgstT)) - (sumSgst_cdn == DBNull.Value ? 0 : Convert.ToDecimal(sumSgst_cdn));
                    decimal netIgstT = (sumIgstT == DBNull.Value ? 0 : Convert.ToDecimal(sumIgstT)) - (sumIgst_cdn == DBNull.Value ? 0 : Convert.ToDecimal(sumIgst_cdn));

                    excelRange.Cells[6, 6] = netCgstT + netSgstT + netIgstT;
                    excelRange.Cells[6, 8] = netCgstT + netSgstT + netIgstT;

                    totalTax += netCgstT + netSgstT + netIgstT;

                    System.Data.DataTable DataTable6bC = new PriroTro.DataSetRetailTableAdapters.GSTR9TableAdapter().GetData_GSTR9_6B_C(dtStartPeriod, dtEndPeriod, seriesPurchase[0], seriesPurchase[1]);
                    object sumTaxableC = DataTable6bC.Compute("SUM(taxable_amt)", "");
                    object sumIgstC = DataTable6bC.Compute("SUM(igst)", "");
                    object sumSgstC = DataTable6bC.Compute("SUM(sgst)", "");
                    object sumCgstC = sumSgstC;

                    // The C group goes to row 20: taxable value in D20 and its tax in F20 and H20.
                    excelRange.Cells[20, 4] = (sumTaxableC == DBNull.Value ? 0 : Convert.ToDecimal(sumTaxableC));

                    decimal cgstC = (sumCgstC == DBNull.Value ? 0 : Convert.ToDecimal(sumCgstC));
                    decimal sgstC = (sumSgstC == DBNull.Value ? 0 : Convert.ToDecimal(sumSgstC));
                    decimal igstC = (sumIgstC == DBNull.Value ? 0 : Convert.ToDecimal(sumIgstC));

                    excelRange.Cells[20, 6] = cgstC + sgstC + igstC;
                    excelRange.Cells[20, 8] = cgstC + sgstC + igstC;
                    totalTax += cgstC + sgstC + igstC;


                    System.Data.DataTable DataTable6bE = new PriroTro.DataSetRetailTableAdapters.GSTR9TableAdapter().GetData_GSTR9_6B_E(dtStartPeriod, dtEndPeriod, seriesPurchase[0], seriesPurchase[1]);
                    object sumTaxableE = DataTable6bE.Compute("SUM(taxable_amt)", "");
                    object sumIgstE = DataTable6bE.Compute("SUM(igst)", "");
                    object sumSgstE = DataTable6bE.Compute("SUM(sgst)", "");
                    object sumCgstE = sumSgstE;

                    // The E group goes to row 19, one row above the C group, with the same column
                    // layout.
                    excelRange.Cells[19, 4] = sumTaxableE == DBNull.Value ? 0 : Convert.ToDecimal(sumTaxableE);

                    decimal cgstE = (sumCgstE == DBNull.Value ? 0 : Convert.ToDecimal(sumCgstE));
                    decimal sgstE = (sumSgstE == DBNull.Value ? 0 : Convert.ToDecimal(sumSgstE));
                    decimal igstE = (sumIgstE == DBNull.Value ? 0 : Convert.ToDecimal(sumIgstE));

                    excelRange.Cells[19, 6] = cgstE + sgstE + igstE;
                    excelRange.Cells[19, 8] = cgstE + sgstE + igstE;
                    totalTax += cgstE + sgstE + igstE;

                    // H24 is the sum of the three groups' tax. Example: 30 from T, 12 from C and 6
                    // from E gives 48.
                    excelRange.Cells[24, 8] = totalTax;
                }

                // Excel is shown with the filled workbook left open and unsaved for the user.
                excelObj.Visible = true;

                try
                {
                    // Close must run on the UI thread, so it is posted with BeginInvoke.
                    // excelLoaded is set first inside the delegate so FormClosing does not cancel
                    // the close. If posting fails because the form's handle no longer exists, the
                    // error is swallowed.
                    this.BeginInvoke(new System.Action(() =>
                    {
                        excelLoaded = true;
                        this.Close();
                    }));
                }
                catch
                {
                }

                // Dropping these references leaves the running Excel instance to the user.
                excelSheet = null;
                excelBook = null;
                excelObj = null;
                // Also set here on the worker thread, in case the posted delegate has not run yet.
                excelLoaded = true;
            }
            catch (Exception ex)
            {
                // Known COM error codes in the exception text are matched to short messages;
                // anything else shows the full exception text.
                if (Convert.ToString(ex).Contains("0x80040154") && Convert.ToString(ex).Contains(".COMException"))
                    MessageBox.Show("Microsoft Excel not installed on this computer.", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                else if (Convert.ToString(ex).Contains("0x800A03EC") && Convert.ToString(ex).Contains(".COMException"))
                    MessageBox.Show("Install SERVICE PACK 2 of MS OFFICE.\n\n" + ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                else if (Convert.ToString(ex).Contains("0x80004005") && Convert.ToString(ex).Contains("Column"))
                    MessageBox.Show("Please run SOFTWARE UPDATE in UTILITY menu before generating report.\n\n" + ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                else
                    MessageBox.Show(ex.ToString());
                // Excel is made visible even on failure, so a partly filled workbook is still
                // shown.
                if (excelObj != null)
                    excelObj.Visible = true;

                excelSheet = null;
                excelBook = null;
                excelObj = null;

                // Same UI-thread close as on success, but not wrapped in a try here.
                this.BeginInvoke(new System.Action(() =>
                {
                    excelLoaded = true;
                    this.Close();
                }));
            }

        }

        #endregion

        /// <summary>
        /// Close calls made by the code also arrive as UserClosing, which is why excelLoaded is set
        /// before them. Other close reasons, such as shutdown, always pass through.
        /// </summary>
        private void GSTR9CExcelExportUI_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Example: two minutes in with the export unfinished, the close is cancelled.
                // After three minutes it is allowed even if the export is still running.
                if (excelLoaded || DateTime.Now - startDateTime > new TimeSpan(0, 3, 0))
                    return;

                e.Cancel = true;
            }
        }

        /// <summary>
        /// Disposes the designer container when disposing is true, then lets the base Form release
        /// its own resources.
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
        /// Builds the wait screen: a one-column table with the title label, the "Please wait..."
        /// label and a marquee progress bar. It also wires the Shown and FormClosing handlers that
        /// drive the export and the close guard.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(252, 252, 255);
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
            this.tableLayoutPanel1.TabIndex = 4;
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
            this.label1.Text = "Preparing GSTR-9C Excel";
            // 
            // GSTR9CExcelExportUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(632, 153);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "GSTR9CExcelExportUI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GSTR9CExcelExportUI_FormClosing);
            this.Shown += new System.EventHandler(this.GSTR9CExcelExportUI_Shown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
