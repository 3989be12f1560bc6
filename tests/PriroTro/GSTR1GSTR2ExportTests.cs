/*
 * Exports GSTR-1 and GSTR-2 for demo firm 001 the way the home window does. EnterPeriod shows
 * SelectPeriodUI, sets the dates in its Shown handler and clicks OK, so each export runs inside
 * the UserInputEntered callback, within ShowDialog. ExportGSTR1 then picks JSON or Excel in
 * SelectFileTypeUI, copies the R1.xlsx template for Excel, and shows GSTR1ExcelExportUI. The
 * results are read back through NPOI or Json.NET. AddSale and RemoveSales add temporary invoices
 * through DemoRows and delete them in finally blocks. Message boxes shown during an export go into
 * AnnualExport's shared list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using NPOI.SS.UserModel;
using PriroTro;
using Xunit;

namespace Tests.PriroTro
{
    /// <summary>
    /// GSTR-1 and GSTR-2 exports opened as the home window opens them (period dialog, file-type
    /// dialog, template copy, export form), for demo firm 001 and the quarter April-June 2021.
    /// </summary>
    public class GSTR1GSTR2ExportTests
    {
        /// <summary>
        /// Reading this property initializes AnnualExport, whose static constructor sets further
        /// firm fields.
        /// </summary>
        private static List<string> Messages => AnnualExport.Messages;

        /// <summary>
        /// Runs once before the class is first used. It sets the static firm fields through
        /// reflection, along with the connection string and the data folder. It also makes the
        /// assembly folder the current directory, so the relative template names R1.xlsx and
        /// GSTR2.xlsx resolve there.
        /// </summary>
        static GSTR1GSTR2ExportTests()
        {
            Type firm = typeof(GSTR1ExcelExportUI).Assembly.GetType("TelvoNia.Firm");
            firm.GetField("FirmGSTIN").SetValue(null, "24AAGFS1234K1ZB");
            firm.GetField("FirmStateCode").SetValue(null, "24");
            firm.GetField("SaleSeries").SetValue(null, "AB");
            firm.GetField("PurchaseSeries").SetValue(null, "P");
            global::PriroTro.Properties.Settings.Default["ConnectionStringData"] = "Provider=VFPOLEDB.1;Data Source=/demo/PKDRUG5/001";
            ConnectionInfo.FirmDataFolderPath = "/demo/PKDRUG5/001";
            Environment.CurrentDirectory = Path.GetDirectoryName(new Uri(typeof(GSTR1GSTR2ExportTests).Assembly.CodeBase).LocalPath);
        }

        /// <summary>
        /// Takes the first control with the name in the tree and throws IndexOutOfRangeException
        /// when there is none.
        /// </summary>
        private static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        /// <summary>
        /// Picks the period in SelectPeriodUI and runs the export the home window runs from its
        /// UserInputEntered handler.
        /// </summary>
        private static void EnterPeriod(DateTime from, DateTime to, Action<UserInputEventArgs> export)
        {
            using (SelectPeriodUI ui = new SelectPeriodUI())
            {
                ui.UserInputEntered += (s, e) => export(e);
                // Dates and OK are set once the dialog is shown, so OK's handler sees the chosen
                // period.
                ui.Shown += (s, e) =>
                {
                    Find<DateTimePicker>(ui, "dateTimePicker_fromDate").Value = from;
                    Find<DateTimePicker>(ui, "dateTimePicker_toDate").Value = to;
                    Find<Button>(ui, "button_ok").PerformClick();
                };
                // The exports report through message boxes on their worker threads: the recorder closes them.
                AnnualExport.RecordingMessages(() => ui.ShowDialog());
            }
        }

        private static string ExportGSTR1(DateTime from, DateTime to, string fileType, string version)
        {
            // From 1 April 2021 with EXCEL and V2 this gives GSTR1_V2_010421.excel; with JSON the
            // extension is .json.
            string path = Path.Combine(Path.GetTempPath(), "GSTR1_" + version + "_" + from.ToString("ddMMyy") + "." + fileType.ToLower());
            // File.Delete does not throw for a missing file, and clearing any old file lets the
            // invalid-GSTIN test check that nothing was written.
            File.Delete(path);
            EnterPeriod(from, to, e =>
            {
                // If FileTypeSelected never fires, chosen stays empty and the Excel branch runs.
                string chosen = "";
                using (SelectFileTypeUI ui = new SelectFileTypeUI())
                {
                    ui.FileTypeSelected += (s, f) => chosen = Convert.ToString(f.ExportFileType);
                    ui.Shown += (s, f) => Find<Button>(ui, fileType == "JSON" ? "button_json" : "button_excel").PerformClick();
                    ui.ShowDialog();
                }
                if (chosen == "JSON")
                    new GSTR1ExcelExportUI(chosen, path, e.UserInputParameters, version).ShowDialog();
                else
                {
                    // Overwrites the path with the template, so the form fills a fresh copy.
                    File.Copy("R1.xlsx", path, true);
                    new GSTR1ExcelExportUI(path, e.UserInputParameters, version).ShowDialog();
                }
            });
            return path;
        }

        private static List<string> Rows(IWorkbook book, string sheet, int columns)
        {
            ISheet s = book.GetSheet(sheet);
            List<string> rows = new List<string>();
            // Index 4 is the fifth sheet row. The loop stops at the first row that does not exist,
            // and Convert.ToString of a missing cell gives an empty string.
            for (int r = 4; s.GetRow(r) != null; r++)
                rows.Add(string.Join("|", Enumerable.Range(0, columns).Select(c => Convert.ToString(s.GetRow(r).GetCell(c)))));
            return rows;
        }

        private static IWorkbook Open(string path)
        {
            // The whole workbook is loaded before the stream closes.
            using (FileStream file = File.OpenRead(path))
                return WorkbookFactory.Create(file);
        }

        [Fact]
        public void GSTR1ExcelForAQuarterHoldsTheDemoInvoicesAndNotes()
        {
            IWorkbook book = Open(ExportGSTR1(new DateTime(2021, 4, 1), new DateTime(2021, 6, 30), "EXCEL", "V2"));
            Assert.Equal(new[] {
                "24AABFS5678L1ZQ|SHREE MEDICAL STORES|A000001|10-Apr-2021|75|24-GUJARAT|N||Regular||12|66.96|0",
                "24AABFS5678L1ZQ|SHREE MEDICAL STORES|A000003|03-May-2021|184|24-GUJARAT|N||Regular||12|107.14|0",
                "24AABFS5678L1ZQ|SHREE MEDICAL STORES|A000003|03-May-2021|184|24-GUJARAT|N||Regular||18|54.24|0",
                "24AACCC2468H1ZU|CITY HOSPITAL PHARMACY|A000004|07-May-2021|400|24-GUJARAT|N||Regular||12|250|0",
                "24AACCC2468H1ZU|CITY HOSPITAL PHARMACY|A000004|07-May-2021|400|24-GUJARAT|N||Regular||28|93.75|0",
                "27AADFM1357P1ZW|MUMBAI DRUG HOUSE|A000005|12-May-2021|480|27-MAHARASHTRA|N||Regular||12|428.58|0",
                "24ABCDE1234X1Z9|NEW CARE CHEMIST|A000006|25-May-2021|140|24-GUJARAT|N||Regular||12|125|0",
                "24AABFS5678L1ZQ|SHREE MEDICAL STORES|A000007|30-May-2021|35|24-GUJARAT|N||Regular||12|31.25|0",
                "24AACCC2468H1ZU|CITY HOSPITAL PHARMACY|A000008|05-Jun-2021|100|24-GUJARAT|N||Regular||12|89.29|0" }, Rows(book, "b2b", 13));
            // Row 2 holds counts that match the rows above: 4 distinct recipient GSTINs and 7
            // distinct invoice numbers, A000001 and A000003 to A000008.
            Assert.Equal("4", Convert.ToString(book.GetSheet("b2b").GetRow(2).GetCell(0)));
            Assert.Equal("7", Convert.ToString(book.GetSheet("b2b").GetRow(2).GetCell(2)));
            // Sales without GSTIN are grouped by place of supply and rate, giving four rows.
            Assert.Equal(new[] { "OE|07-DELHI||28|93.75|0|", "OE|24-GUJARAT||5|85.71|0|", "OE|24-GUJARAT||12|125|0|", "OE|24-GUJARAT||18|108.48|0|" }, Rows(book, "b2cs", 7));
            // The credit notes are sorted by note number, so the order the sheet writes them in is
            // not asserted.
            Assert.Equal(new[] {
                "24AACCC2468H1ZU|CITY HOSPITAL PHARMACY|C0001|19-May-2021|C|24-GUJARAT|N|Regular|70||12|62.5|0",
                "24AABFS5678L1ZQ|SHREE MEDICAL STORES|C0002|28-Apr-2021|C|24-GUJARAT|N|Regular|32||18|27.12|0",
                "27AADFM1357P1ZW|MUMBAI DRUG HOUSE|C0003|26-May-2021|C|27-MAHARASHTRA|N|Regular|22.4||12|20|0" }, Rows(book, "cdnr", 13).OrderBy(r => r.Split('|')[2]));
            ISheet exemp = book.GetSheet("exemp");
            // Column B of rows 5 to 8: only the fourth holds an amount, the 15.
            Assert.Equal(new[] { "", "", "", "15" }, Enumerable.Range(4, 4).Select(r => Convert.ToString(exemp.GetRow(r).GetCell(1))));
            Assert.Equal(new[] { "21069099||PCS-PIECES|0.3333|160|18|135.6|0|12.2|12.2|0", "30041010||PCS-PIECES|0.8|490|12|437.5|0|26.25|26.25|0",
                "30049099||PCS-PIECES|2.1|510|12|455.36|25.71|14.465|14.465|0", "30052010||PCS-PIECES|2|90|5|85.71|0|2.145|2.145|0", "30066010||PCS-PIECES|0.0476|15|0|15|0|0|0|0",
                "33059090||PCS-PIECES|2|240|28|187.5|26.25|13.125|13.125|0", "90183100||PCS-PIECES|25|300|12|267.86|25.71|3.215|3.215|0" }, Rows(book, "hsn", 11));
            Assert.Equal(new[] { "Invoices for outward supply|A000001|A000008|8|0", "Invoices for outward supply|B000001|B000004|4|0" }, Rows(book, "docs", 5).Take(2));
            Assert.Equal("Credit Note|C0001|C0003|3|0", Rows(book, "docs", 5)[2]);
            // Before May 2025 the HSN summary stays on one sheet; the May 2025 test checks the
            // split.
            Assert.Null(book.GetSheet("hsn(b2b)"));
        }

        [Fact]
        public void GSTR1JsonStopsAtAnInvalidCustomerGSTINWithoutWritingTheFile()
        {
            string path = ExportGSTR1(new DateTime(2021, 5, 1), new DateTime(2021, 5, 31), "JSON", "V2");
            Assert.False(File.Exists(path));
            // Messages is filled from the timer thread, so it is read under the same lock.
            lock (Messages)
                Assert.Contains(Messages, m => m.Contains("24ABCDE1234X1Z9"));
        }

        [Fact]
        public void GSTR1JsonForAMonthHoldsTheDemoInvoicesAndNotes()
        {
            JObject json = JObject.Parse(File.ReadAllText(ExportGSTR1(new DateTime(2021, 4, 1), new DateTime(2021, 4, 30), "JSON", "V2")));
            // fp is month then year of the period: April 2021 gives 042021.
            Assert.Equal("042021", (string)json["fp"]);
            // April has one B2B invoice; the central tax 4.02 is 6% of 66.96 (4.0176) rounded,
            // half of the 12% rate.
            Assert.Equal("24AABFS5678L1ZQ|A000001|10-04-2021|75|24|1201|66.96|4.02", string.Join("|", json["b2b"].Select(b => b["ctin"] + "|" + b["inv"][0]["inum"] + "|" + b["inv"][0]["idt"] + "|" + (decimal)b["inv"][0]["val"] + "|" + b["inv"][0]["pos"] + "|" + b["inv"][0]["itms"][0]["num"] + "|" + (decimal)b["inv"][0]["itms"][0]["itm_det"]["txval"] + "|" + (decimal)b["inv"][0]["itms"][0]["itm_det"]["camt"])));
            // The note's state tax 2.44 is 9% of 27.12 (2.4408), half of the 18% rate.
            Assert.Equal("24AABFS5678L1ZQ|C0002|28-04-2021|32|18|27.12|2.44", string.Join("|", json["cdnr"].Select(c => c["ctin"] + "|" + c["nt"][0]["nt_num"] + "|" + c["nt"][0]["nt_dt"] + "|" + (decimal)c["nt"][0]["val"] + "|" + c["nt"][0]["itms"][0]["itm_det"]["rt"] + "|" + (decimal)c["nt"][0]["itms"][0]["itm_det"]["txval"] + "|" + (decimal)c["nt"][0]["itms"][0]["itm_det"]["samt"])));
            // Intra-state at 12%: central tax 7.5 is 6% of 125.
            Assert.Equal("12|24|125|INTRA|7.5", string.Join("|", json["b2cs"].Select(b => b["rt"] + "|" + b["pos"] + "|" + (decimal)b["txval"] + "|" + b["sply_ty"] + "|" + (decimal)b["camt"])));
            Assert.Equal(new[] { "INTRB2B", "INTRAB2B", "INTRB2C", "INTRAB2C" }, json["nil"]["inv"].Select(n => (string)n["sply_ty"]));
            // A000001 to A000002 counts 2, and C0002 alone counts 1.
            Assert.Equal("A000001|A000002|2|C0002|C0002|1", string.Join("|", json["doc_issue"]["doc_det"].Select(d => d["docs"][0]["from"] + "|" + d["docs"][0]["to"] + "|" + d["docs"][0]["totnum"])));
            // Only the first HSN entry is compared; state tax 7.5 is 6% of 125, and the count
            // follows on the next line.
            Assert.Equal("30041010|PCS|0.2|125|7.5", string.Join("|", new[] { json["hsn"]["data"][0] }.Select(h => h["hsn_sc"] + "|" + h["uqc"] + "|" + (decimal)h["qty"] + "|" + (decimal)h["txval"] + "|" + (decimal)h["samt"])));
            Assert.Equal(3, json["hsn"]["data"].Count());
        }

        private static void AddSale(string invoiceNo, DateTime date, string customer, string item, decimal rate, decimal taxable)
        {
            // The header total is taxable plus tax: 100 at 28% gives 128.
            DemoRows.Execute("INSERT INTO fatr0101 (inv_no, inv_dt, inv_tp, cus_cd, doc_cd, tax_cd, net_amt1) VALUES ($1, $2, 'R', $3, '', 'C', $4)", invoiceNo, date, customer, taxable * (100 + rate) / 100);
            // The line carries 4 packs of 10; tot_hc and the rate column take taxable × rate /
            // 100, so 100 at 12% gives 12.
            DemoRows.Execute("INSERT INTO fatr0102 (inv_no, item_cd, goods_tp, qty_p, qty_fre, pack, tot_amt, tot_dis, tot_sale, hc_per, tot_hc, gst_per) VALUES ($1, $2, 'S', 4, 0, 10, $3, 0, $3, $4, $5, $4)", invoiceNo, item, taxable, rate, taxable * rate / 100);
        }

        private static void RemoveSales(params string[] invoiceNos)
        {
            foreach (string invoiceNo in invoiceNos)
            {
                // Detail lines are deleted before their invoice header.
                DemoRows.Execute("DELETE FROM fatr0102 WHERE inv_no = $1", invoiceNo);
                DemoRows.Execute("DELETE FROM fatr0101 WHERE inv_no = $1", invoiceNo);
            }
        }

        [Fact]
        public void GSTR1JsonWritesInterStateB2CSTaxAsIGSTAndCountsSixDigitSerials()
        {
            // B099999 and B100001 leave B100000 unused between them.
            AddSale("B099999", new DateTime(2021, 7, 5), "0007", "I0006", 28, 100);
            AddSale("B100001", new DateTime(2021, 7, 9), "0007", "I0006", 28, 100);
            try
            {
                JObject json = JObject.Parse(File.ReadAllText(ExportGSTR1(new DateTime(2021, 7, 1), new DateTime(2021, 7, 31), "JSON", "V2")));
                // Both sales go to place of supply 07 at 28%: taxable 100 + 100 = 200 and
                // integrated tax 56 = 28% of 200.
                Assert.Equal("28|07|200|INTER|56|0", string.Join("|", json["b2cs"].Select(b => b["rt"] + "|" + b["pos"] + "|" + (decimal)b["txval"] + "|" + b["sply_ty"] + "|" + (decimal?)b["iamt"] + "|" + (decimal)b["csamt"])));
                // From B099999 to B100001 spans 100001 − 99999 + 1 = 3 numbers; two exist, so one
                // is counted as cancelled.
                Assert.Equal("B099999|B100001|3|1", string.Join("|", json["doc_issue"]["doc_det"].Select(d => d["docs"][0]["from"] + "|" + d["docs"][0]["to"] + "|" + d["docs"][0]["totnum"] + "|" + d["docs"][0]["cancel"])));
            }
            finally
            {
                RemoveSales("B099999", "B100001");
            }
        }

        [Fact]
        public void GSTR1ExcelFromMay2025SplitsTheHSNSummaryWithBuyersOutsideTheState()
        {
            // One 12% sale to customer 0003 and one 28% sale to customer 0007 in May 2025.
            AddSale("A900001", new DateTime(2025, 5, 10), "0003", "I0001", 12, 100);
            AddSale("A900002", new DateTime(2025, 5, 12), "0007", "I0006", 28, 100);
            try
            {
                IWorkbook book = Open(ExportGSTR1(new DateTime(2025, 5, 1), new DateTime(2025, 5, 31), "EXCEL", "V2"));
                // Value 112 is the 100 taxable plus 12 integrated tax; quantity 0.4 comes from the
                // 4 packs of 10.
                Assert.Equal(new[] { "30049099||PCS-PIECES|0.4|112|12|100|12|0|0|0" }, Rows(book, "hsn(b2b)", 11));
                Assert.Equal(new[] { "33059090||PCS-PIECES|0.4|128|28|100|28|0|0|0" }, Rows(book, "hsn(b2c)", 11));
                // With the split sheets present, the combined hsn sheet is absent.
                Assert.Null(book.GetSheet("hsn"));
            }
            finally
            {
                RemoveSales("A900001", "A900002");
            }
        }

        [Fact]
        public void GSTR1IFFAtAQuarterEndNarrowsB2BToItsLastMonth()
        {
            // For the quarter, IFF keeps only June's invoice A000008 in b2b, while b2cs keeps all
            // four rows.
            IWorkbook book = Open(ExportGSTR1(new DateTime(2021, 4, 1), new DateTime(2021, 6, 30), "EXCEL", "IFF"));
            Assert.Equal(new[] { "A000008" }, Rows(book, "b2b", 3).Select(r => r.Split('|')[2]));
            Assert.Equal(4, Rows(book, "b2cs", 7).Count);
        }

        [Fact]
        public void GSTR2ExcelForAQuarterHoldsTheDemoPurchasesAndDebitNotes()
        {
            // A fixed name is used because File.Copy below overwrites it on each run.
            string path = Path.Combine(Path.GetTempPath(), "GSTR2_Q1.xlsx");
            EnterPeriod(new DateTime(2021, 4, 1), new DateTime(2021, 6, 30), e =>
            {
                // The GSTR2.xlsx template is copied inside the handler, after the period is
                // chosen.
                File.Copy("GSTR2.xlsx", path, true);
                new GSTR2ExcelExportUI(path, e.UserInputParameters).ShowDialog();
            });
            IWorkbook book = Open(path);
            List<string> b2b = Rows(book, "b2b", 19);
            // Only the count and rows 0 and 7 are compared.
            Assert.Equal(11, b2b.Count);
            Assert.Equal("24AAECG9876D1ZE|GUJARAT PHARMA DISTRIBUTORS|GPD/101|05-Apr-2021|2787|24-GUJARAT|N|Regular|5|300|0|7.5|7.5|0|Inputs|0|7.5|7.5|0", b2b[0]);
            Assert.Equal("27AAFCW5432Q1ZO|WESTERN MEDI AGENCIES|WMA/555|08-May-2021|913.6|27-MAHARASHTRA|N|Regular|28|320|89.6|0|0|0|Inputs|89.6|0|0|0", b2b[7]);
            Assert.Equal(new[] {
                "24AAECG9876D1ZE|D0001|21-May-2021|GPD/101|05-Apr-2021|N|D|01-Sales Return|Intra State|102.4|28|80|0|11.2|11.2|0|Inputs|0|11.2|11.2|0",
                "27AAFCW5432Q1ZO|D0002|12-Jun-2021|WMA/555|08-May-2021|N|D|01-Sales Return|Inter State|50.4|12|45|5.4|0|0|0|Inputs|5.4|0|0|0" }, Rows(book, "cdnr", 21));
            Assert.Equal(new[] { "Inter-State supplies||", "Intra-State supplies||100" }, Rows(book, "exemp", 3));
            // Only the first two HSN rows are compared.
            Assert.Equal(new[] { "21069099||PCS-PIECES|1.2|424.8|360|0|32.4|32.4|0", "30041010||PCS-PIECES|3|1512|1350|54|54|54|0" }, Rows(book, "hsnsum", 10).Take(2));
        }
    }
}
