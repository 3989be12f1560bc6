/*
 * Holds AnnualExport, the shared runner for the annual GST exports, along with the collection that
 * runs these tests one at a time, and the GSTR-9, 9A and 9C tests. Run picks SelectPeriodUI, or
 * SelectPeriodGSTR9UI when calcGST is given, and sets the demo year and any options in the Shown
 * handler. From UserInputEntered it copies the template to a unique temp file and shows the export
 * form modally. RecordingMessages wraps the dialog: a timer records and closes message boxes, and
 * Run then requires that none appeared. Cells and Rows read the saved workbook back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NPOI.SS.UserModel;
using PriroTro;
using Xunit;

namespace Tests.PriroTro
{
    /// <summary>
    /// Opens a period dialog as the home window does, copies the template and shows the export
    /// form from the UserInputEntered handler, for demo firm 001 and the year April 2021 - March
    /// 2022; returns the filled workbook. Message boxes are recorded and closed.
    /// </summary>
    internal static class AnnualExport
    {
        /// <summary>
        /// Written by the timer callback on a pool thread and read by tests, so every access takes
        /// a lock on the list.
        /// </summary>
        internal static readonly List<string> Messages = new List<string>();
        internal static readonly DateTime From = new DateTime(2021, 4, 1), To = new DateTime(2022, 3, 31);

        /// <summary>
        /// Sets the firm's static fields through reflection once, before any member of AnnualExport
        /// is first used, along with the data connection string.
        /// </summary>
        static AnnualExport()
        {
            Type firm = typeof(GSTR9ExcelExportUI).Assembly.GetType("TelvoNia.Firm");
            foreach (var value in new Dictionary<string, string> { { "FirmGSTIN", "24AAGFS1234K1ZB" }, { "FirmName", "SUNRISE MEDICOS" }, { "FirmYear", "2021-2022" },
                { "FirmStateCode", "24" }, { "FirmPOS", "24-GUJARAT" }, { "SaleSeries", "AB" }, { "PurchaseSeries", "P" } })
                firm.GetField(value.Key).SetValue(null, value.Value);
            global::PriroTro.Properties.Settings.Default["ConnectionStringData"] = "Provider=VFPOLEDB.1;Data Source=/demo/PKDRUG5/001";
        }

        /// <summary>
        /// Runs the action while a timer records and closes the message boxes (the exports show some
        /// on their worker threads); the timer stops with the action, so it takes no later test's box.
        /// </summary>
        internal static void RecordingMessages(Action action)
        {
            // The flag is checked inside the lock, so once the finally block clears it, no later
            // tick can record another test's box.
            bool recording = true;
            // Cleared on entry, so the asserts see only this action's boxes.
            lock (Messages) Messages.Clear();
            // The first tick comes after 500 ms, then one every 500 ms on a thread-pool thread.
            System.Threading.Timer timer = new System.Threading.Timer(_ =>
            {
                lock (Messages)
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => recording && f.GetType().Name == "MessageBoxForm").ToArray())
                    {
                        // The entry is the title, then "|", then the private msgbox_text. A
                        // missing field yields nothing after the bar, as in "|GSTR-4 JSON File
                        // Exported successfully!" with an empty title.
                        Messages.Add(form.Text + "|" + form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(form));
                        // The callback is not on the form's thread, so Close is posted to that
                        // thread through BeginInvoke.
                        form.BeginInvoke(new Action(form.Close));
                    }
            }, null, 500, 500);
            try
            {
                action();
            }
            finally
            {
                lock (Messages) recording = false;
                // Disposing the timer does not wait for a running callback, which is why the flag
                // is cleared first.
                timer.Dispose();
            }
        }

        internal static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        internal static IWorkbook Run(string template, Func<string, UserInputParameters, Form> exportForm, bool? calcGST = null, bool adjustCNDN = false)
        {
            // GSTR9.xlsm becomes PriroTro_ followed by 32 hex digits and .xlsm, so runs never
            // share a file.
            string path = Path.Combine(Path.GetTempPath(), "PriroTro_" + Guid.NewGuid().ToString("N") + Path.GetExtension(template));
            // Without calcGST the plain period dialog is used; with it, the GSTR-9 dialog, which
            // has the two HSN option boxes.
            Form dialog = calcGST == null ? (Form)new SelectPeriodUI() : new SelectPeriodGSTR9UI();
            // The template is copied fresh on each raise, and the export form runs modally inside
            // the event.
            EventHandler<UserInputEventArgs> entered = (s, e) =>
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, template), path, true);
                exportForm(path, e.UserInputParameters).ShowDialog();
            };
            // The two dialog types each declare their own event, so the handler is attached
            // through the concrete type.
            if (dialog is SelectPeriodUI period)
                period.UserInputEntered += entered;
            else
                ((SelectPeriodGSTR9UI)dialog).UserInputEntered += entered;
            dialog.Shown += (s, e) =>
            {
                Find<DateTimePicker>(dialog, "dateTimePicker_fromDate").Value = From;
                Find<DateTimePicker>(dialog, "dateTimePicker_toDate").Value = To;
                // The checkboxes are only looked up for the GSTR-9 dialog, where they are set.
                if (calcGST != null)
                {
                    Find<CheckBox>(dialog, "checkBox_calcGSTonHSNWiseTotalTaxable").Checked = calcGST.Value;
                    Find<CheckBox>(dialog, "checkBox_adjustCNDNinHSNSummary").Checked = adjustCNDN;
                }
                Find<Button>(dialog, "button_ok").PerformClick();
            };
            using (dialog)
                RecordingMessages(() => dialog.ShowDialog());
            // Any recorded box fails the run, so these exports must finish silently.
            lock (Messages) Assert.Empty(Messages);
            using (FileStream file = File.OpenRead(path))
                return WorkbookFactory.Create(file);
        }

        /// <summary>Cell texts of a sheet, by address ("F7").</summary>
        internal static string[] Cells(IWorkbook book, string sheet, params string[] addresses)
        {
            return addresses.Select(a =>
            {
                var reference = new NPOI.SS.Util.CellReference(a);
                // CellReference turns "F7" into 0-based row 6 and column 5; a missing row or cell
                // reads as an empty string.
                return Convert.ToString(book.GetSheet(sheet).GetRow(reference.Row)?.GetCell(reference.Col));
            }).ToArray();
        }

        /// <summary>Rows from the given sheet row (1-based) down to the first empty one, columns joined with '|'.</summary>
        internal static List<string> Rows(IWorkbook book, string sheet, int firstRow, int firstColumn, int columns)
        {
            ISheet s = book.GetSheet(sheet);
            List<string> rows = new List<string>();
            // firstRow is 1-based: 6 starts at index 5. Reading stops at the first row whose
            // firstColumn cell is missing, and columns runs from firstColumn, so 1 and 11 read B
            // to L.
            for (int r = firstRow - 1; s.GetRow(r)?.GetCell(firstColumn) != null; r++)
                rows.Add(string.Join("|", Enumerable.Range(firstColumn, columns).Select(c => Convert.ToString(s.GetRow(r).GetCell(c)))));
            return rows;
        }
    }

    /// <summary>
    /// The annual exports run one at a time and apart from the other test classes, whose message
    /// boxes would otherwise be recorded here.
    /// </summary>
    [CollectionDefinition("AnnualExport", DisableParallelization = true)]
    public class AnnualExportCollection { }

    [Collection("AnnualExport")]
    public class GSTR9ExportTests
    {
        [Fact]
        public void GSTR9ForTheDemoYearHoldsOutwardTaxCreditAndTaxPaid()
        {
            // true selects the GSTR-9 dialog with tax computed on HSN-wise totals and no note
            // adjustment.
            IWorkbook book = AnnualExport.Run("GSTR9.xlsm", (path, p) => new GSTR9ExcelExportUI(path, p), true);
            Assert.Equal(new[] { "24AAGFS1234K1ZB", "" }, AnnualExport.Cells(book, "Home", "B7", "D7"));
            Assert.Equal(new[] { "412.94", "19.41", "19.41", "26.25", "1246.21", "58.2", "58.2", "51.42", "109.62", "6.19", "6.19", "2.4" },
                AnnualExport.Cells(book, "4 Outward", "F7", "G7", "H7", "I7", "F8", "G8", "H8", "I8", "F16", "G16", "H16", "I16"));
            Assert.Equal(new[] { "212.74", "212.74", "138.2", "0", "0", "0", "0", "0", "0" },
                AnnualExport.Cells(book, "6 ITC availed", "E8", "F8", "G8", "E9", "F9", "G9", "E10", "F10", "G10"));
            // D7 and D9 are equal at 71.42.
            Assert.Equal(new[] { "71.42", "75.27", "71.42" }, AnnualExport.Cells(book, "9 Tax Paid", "D7", "D8", "D9"));
        }

        /// <summary>
        /// Outward 30049099 at 12% sold in Gujarat: 241.07 taxable, whose line taxes halve to
        /// 14.465 but whose recomputed central tax is 14.46. Adjusting merges the states and nets
        /// the goods credit note of 62.50 (30041010) and, inward, the debit note of 45.00 with its
        /// integrated tax.
        /// </summary>
        [Theory]
        [InlineData(true, false, "30049099||PCS-PIECES|1.1|241.07||12|0|14.46|14.46|0", "30041010||PCS-PIECES|0.9|500||12|0|30|30|0", "30041010||PCS-PIECES|3|1350||12|54|54|54|0")]
        [InlineData(false, false, "30049099||PCS-PIECES|1.1|241.07||12|0|14.465|14.465|0", "30041010||PCS-PIECES|0.9|500||12|0|30|30|0", "30041010||PCS-PIECES|3|1350||12|54|54|54|0")]
        [InlineData(true, true, "30049099||PCS-PIECES|2.1|455.36||12|25.71|14.46|14.46|0", "30041010||PCS-PIECES|0.8|437.5||12|0|26.25|26.25|0", "30041010||PCS-PIECES|2.9|1305||12|48.6|54|54|0")]
        public void GSTR9HSNSheetsFollowTheTwoOptions(bool calcGST, bool adjustCNDN, string outward30049099, string outward30041010, string inward30041010)
        {
            // With adjustment on, outward 30041010 drops from 500 to 437.5 after the 62.50 credit
            // note. Inward drops from 1350 to 1305, and integrated tax from 54 to 48.6, after the
            // 45.00 and 5.40 debit note.
            IWorkbook book = AnnualExport.Run("GSTR9.xlsm", (path, p) => new GSTR9ExcelExportUI(path, p), calcGST, adjustCNDN);
            List<string> rows = AnnualExport.Rows(book, "17 HSN Outward", 6, 1, 11);
            Assert.Contains(outward30049099, rows);
            Assert.Contains(outward30041010, rows);
            Assert.Contains(inward30041010, AnnualExport.Rows(book, "18 HSN Inward", 6, 1, 11));
        }

        [Fact]
        public void SelectPeriodGSTR9UIRaisesTheYearWithBothOptions()
        {
            // Stays null if OK never raises the event, and the asserts below then throw.
            UserInputParameters entered = null;
            using (SelectPeriodGSTR9UI ui = new SelectPeriodGSTR9UI())
            {
                ui.UserInputEntered += (s, e) => entered = e.UserInputParameters;
                ui.Shown += (s, e) =>
                {
                    AnnualExport.Find<CheckBox>(ui, "checkBox_calcGSTonHSNWiseTotalTaxable").Checked = false;
                    AnnualExport.Find<CheckBox>(ui, "checkBox_adjustCNDNinHSNSummary").Checked = true;
                    AnnualExport.Find<Button>(ui, "button_ok").PerformClick();
                };
                ui.ShowDialog();
            }
            // The dates are left at the dialog's defaults: a year starting in April that ends the
            // day before the same date a year on.
            Assert.Equal(4, entered.Period.FromDate.Month);
            Assert.Equal(entered.Period.FromDate.AddYears(1).AddDays(-1), entered.Period.ToDate);
            Assert.False(entered.GSTR9Parameters.CalcGSTonHSNWiseTotalTaxable);
            Assert.True(entered.GSTR9Parameters.AdjustCNDNinHSNSummary);
        }

        [Fact]
        public void GSTR9AForTheDemoYearHoldsTurnoverInwardSuppliesAndTax()
        {
            // No calcGST, so the plain period dialog is used.
            IWorkbook book = AnnualExport.Run("GSTR9A.xlsm", (path, p) => new GSTR9AExcelExportUI(path, p));
            Assert.Equal(new[] { "24AAGFS1234K1ZB", "" }, AnnualExport.Cells(book, "Home", "B6", "C6"));
            Assert.Equal(new[] { "1659.15", "15", "4064", "223.94", "223.94", "143.6", "0" },
                AnnualExport.Cells(book, "Pt II", "E8", "E11", "D22", "E22", "F22", "G22", "H22"));
            // 8.29575 equals 0.5% of the 1659.15 in Pt II E8.
            Assert.Equal(new[] { "8.29575", "8.29575" }, AnnualExport.Cells(book, "Pt III", "D8", "D9"));
        }

        [Fact]
        public void GSTR9CForTheDemoYearReconcilesTurnoverRatesAndCredit()
        {
            IWorkbook book = AnnualExport.Run("GSTR9C.xlsm", (path, p) => new GSTR9CExcelExportUI(path, p));
            Assert.Equal(new[] { "24AAGFS1234K1ZB", "SUNRISE MEDICOS" }, AnnualExport.Cells(book, "Home", "D9", "D12"));
            Assert.Equal(new[] { "1767.64", "1767.64" }, AnnualExport.Cells(book, "PT II (5)", "H6", "H22"));
            Assert.Equal(new[] { "1767.64" }, AnnualExport.Cells(book, "PT II (7)", "G11"));
            Assert.Equal(new[] {
                "85.71", "2.15", "2.15", "0",
                "1140.72", "43.94", "43.94", "49.02",
                "135.6", "12.2", "12.2", "0",
                "187.5", "13.13", "13.13", "26.25",
                "0", "0", "0", "0",
                "71.42", "71.42", "75.27" },
                AnnualExport.Cells(book, "PT III (9)", "C7", "E7", "F7", "G7", "C9", "E9", "F9", "G9", "C11", "E11", "F11", "G11",
                    "C13", "E13", "F13", "G13", "C15", "E15", "F15", "G15", "E23", "F23", "G23"));
            Assert.Equal(new[] { "563.68", "563.68" }, AnnualExport.Cells(book, "PT IV (12)", "H6", "H10"));
            Assert.Equal(new[] { "3939", "563.68", "563.68", "0", "0", "0", "0", "0", "0", "563.68" },
                AnnualExport.Cells(book, "PT IV (14)", "D6", "F6", "H6", "D19", "F19", "H19", "D20", "F20", "H20", "H24"));
        }

        /// <summary>
        /// With purchase series "PQ", a Q bill with inputs (1000.00 taxable, 120.00 integrated tax), a
        /// service (200.00, 36.00) and capital goods (500.00, 90.00) adds to PT IV rows 6, 19 and 20.
        /// </summary>
        [Fact]
        public void GSTR9CPartIVCountsBillsOfTheSecondPurchaseSeries()
        {
            // Held so the purchase series can be changed for this run and restored in finally.
            System.Reflection.FieldInfo series = typeof(GSTR9CExcelExportUI).Assembly.GetType("TelvoNia.Firm").GetField("PurchaseSeries");
            DemoRows.Execute("INSERT INTO fams0301 (item_cd, hsn_cd, gstitem_cd) VALUES ('I0008', '99831100', 'G'), ('I0009', '84198990', 'C')");
            // The net 1946 is 1000 + 120 + 200 + 36 + 500 + 90, the three lines' taxable amounts
            // and tax.
            DemoRows.Execute("INSERT INTO fatr0401 (trn_id, rec_no, recd_dt, bill_no, bill_dt, sup_cd, tax_cd, net_amt) VALUES ('07', $1, $2, $3, $2, $4, 'C', $5)", "Q00001", new DateTime(2021, 6, 15), "WMA/700", "0002", 1946m);
            DemoRows.Execute("INSERT INTO fatr0402 (trn_id, rec_no, recd_dt, item_cd, goods_tp, psc_per, tot_amt, tot_tax) VALUES ('07', $1, $2, $3, 'P', 12, $4, $5), ('07', $1, $2, 'I0008', 'P', 18, 200, 36), ('07', $1, $2, 'I0009', 'P', 18, 500, 90)", "Q00001", new DateTime(2021, 6, 15), "I0002", 1000m, 120m);
            try
            {
                // The series is set inside the factory, after the period is chosen and the
                // template copied, just before the form is built.
                IWorkbook book = AnnualExport.Run("GSTR9C.xlsm", (path, p) => { series.SetValue(null, "PQ"); return new GSTR9CExcelExportUI(path, p); });
                // 809.68 − 563.68 = 246, the 120 + 36 + 90 tax of the Q bill.
                Assert.Equal(new[] { "809.68", "809.68" }, AnnualExport.Cells(book, "PT IV (12)", "H6", "H10"));
                // D6 rises by the 1000 of inputs (3939 to 4939) and F6 by its 120, while rows 19
                // and 20 take the service and capital goods lines.
                Assert.Equal(new[] { "4939", "683.68", "683.68", "200", "36", "36", "500", "90", "90", "809.68" },
                    AnnualExport.Cells(book, "PT IV (14)", "D6", "F6", "H6", "D19", "F19", "H19", "D20", "F20", "H20", "H24"));
            }
            finally
            {
                // The series goes back to P before the rows are deleted, so later tests see the
                // default firm.
                series.SetValue(null, "P");
                DemoRows.Execute("DELETE FROM fatr0402 WHERE rec_no = $1", "Q00001");
                DemoRows.Execute("DELETE FROM fatr0401 WHERE rec_no = $1", "Q00001");
                DemoRows.Execute("DELETE FROM fams0301 WHERE item_cd IN ('I0008', 'I0009')");
            }
        }
    }
}
