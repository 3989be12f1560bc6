/*
 * Builds each report form directly, with no home window. It sets May 2021 and at most one filter,
 * calls GetReportData, and checks row counts, document numbers and column totals against the demo
 * firm's data. The static constructor sets the firm statics and the connection string once, before
 * any test reads a report. Report fixes the first three report parameters and takes the last three
 * from each test. Viewer reports are read straight from ReportViewerUI with the May period.
 */
using System;
using System.Data;
using System.Linq;
using PriroTro;
using Xunit;

namespace Tests.PriroTro
{
    /// <summary>
    /// The report forms as the home window opens them, on demo firm 001 for May 2021.
    /// </summary>
    public class ReportTests
    {
        /// <summary>
        /// A static constructor runs once, before the first use of the class, so every test sees
        /// the same firm settings.
        /// </summary>
        static ReportTests()
        {
            // Firm is compiled into both PriroTro and TelvoNia, so PriroTro's copy is set by name.
            Type firm = typeof(UserInputUI).Assembly.GetType("TelvoNia.Firm");
            firm.GetField("SaleSeries").SetValue(null, "AB");
            firm.GetField("PurchaseSeries").SetValue(null, "P");
            firm.GetField("FirmStateCode").SetValue(null, "24");
            // Points the data connection at the demo firm 001 folder through the settings indexer.
            global::PriroTro.Properties.Settings.Default["ConnectionStringData"] = "Provider=VFPOLEDB.1;Data Source=/demo/PKDRUG5/001";
        }

        private static readonly UserInputParameters May = new UserInputParameters { Period = new Period(new DateTime(2021, 5, 1), new DateTime(2021, 5, 31)) };

        private static DataTable Report(string tag, ReportParameterType p3, ReportParameterType p4, ReportParameterType p5, ReportParameterType filter = ReportParameterType.NONE, string value = "")
        {
            // Parameters 0 to 2 are always registered/unregistered, state/central and cash/credit.
            // Only 3 to 5 vary between reports.
            ReportParameters parameters = new ReportParameters { Parameter0 = ReportParameterType.REG_UNREG, Parameter1 = ReportParameterType.STATE_CENTRAL, Parameter2 = ReportParameterType.CASH_CREDIT, Parameter3 = p3, Parameter4 = p4, Parameter5 = p5 };
            // GST_Summary needs the basic input form, and every other tag uses the full one. The
            // using block disposes the form once its data is read.
            using (UserInputUI ui = tag == "GST_Summary" ? new UserInputBasicUI(tag, parameters) : new UserInputUI(tag, parameters))
            {
                ui.dateTimePicker_fromDate.Value = May.Period.FromDate;
                ui.dateTimePicker_toDate.Value = May.Period.ToDate;
                // NONE means no filter. Otherwise the combo box for that parameter type is set to
                // the value.
                if (filter != ReportParameterType.NONE)
                    ui.Filters[filter].SelectedValue = value;
                return ui.GetReportData();
            }
        }

        private static DataTable SaleReport(string tag, ReportParameterType filter = ReportParameterType.NONE, string value = "")
        {
            return Report(tag, ReportParameterType.CUSTOMER, ReportParameterType.GST_RATE, ReportParameterType.SALE_SERIES, filter, value);
        }

        private static decimal Sum(DataTable rows, string column, string filter = "")
        {
            // An empty filter selects every row. The cast throws if the column is not decimal or
            // holds DBNull.
            return rows.Select(filter).Sum(r => (decimal)r[column]);
        }

        [Theory]
        [InlineData("Sale_TaxWise_InvoiceWise_All", 11, "bill_no = 'A000005' AND gst_rate = 12", 428.58, 51.42)]
        [InlineData("Sale_TaxWise_DayWise_All", 11, "bill_date = #05/12/2021# AND gst_rate = 12", 428.58, 51.42)]
        [InlineData("Sale_TaxWise_CustomerWise_All", 10, "customer_code = '0003' AND gst_rate = 12", 428.58, 51.42)]
        public void SaleReportsGiveTheTotalsPerGroupAndRate(string tag, int groups, string group, decimal taxable, decimal igst)
        {
            DataTable rows = SaleReport(tag);
            // The count is of result rows, one per group and rate, not of invoices.
            Assert.Equal(groups, rows.Rows.Count);
            Assert.Equal(1311.54m, Sum(rows, "taxable_amt"));
            Assert.Equal(taxable, Sum(rows, "taxable_amt", group));
            Assert.Equal(igst, Sum(rows, "igst_amt", group));
            // The chosen group's tax shows up as IGST, with no CGST.
            Assert.Equal(0m, Sum(rows, "cgst_amt", group));
        }

        [Theory]
        [InlineData(ReportParameterType.REG_UNREG, "U", "B000001 B000002 B000003")]
        [InlineData(ReportParameterType.REG_UNREG, "R", "A000003 A000004 A000005 A000006 A000007")]
        [InlineData(ReportParameterType.STATE_CENTRAL, "C", "A000005 B000003")]
        [InlineData(ReportParameterType.CASH_CREDIT, "C", "B000001 B000002 B000003")]
        [InlineData(ReportParameterType.CUSTOMER, "0001", "A000003 A000007")]
        [InlineData(ReportParameterType.GST_RATE, "28.00", "A000004 B000003")]
        [InlineData(ReportParameterType.SALE_SERIES, "B", "B000001 B000002 B000003")]
        public void EachFilterNarrowsTheRows(ReportParameterType filter, string value, string invoices)
        {
            DataTable rows = SaleReport("Sale_TaxWise_InvoiceWise_All", filter, value);
            // bill_no comes back padded, hence the Trim. Distinct keeps the first-seen order, so
            // the expected list also pins the row order.
            Assert.Equal(invoices, string.Join(" ", rows.Rows.Cast<DataRow>().Select(r => ((string)r["bill_no"]).Trim()).Distinct()));
        }

        [Theory]
        [InlineData("Purchase_TaxWise_InvoiceWise_All", 1614.00, 243.98)]
        [InlineData("Purchase_TaxWise_SupplierWise_All", 1614.00, 243.98)]
        [InlineData("Company_SaleStatement_All", 1311.54, 184.46)]
        [InlineData("GST_Summary", 1311.54, 184.46)]
        public void PurchaseCompanyAndSummaryReportsGiveTheDemoTotals(string tag, decimal taxable, decimal tax)
        {
            // Purchase reports take supplier, rate and purchase series. The company statement
            // takes company only, and the summary takes no extra parameters.
            DataTable rows = tag.StartsWith("Purchase")
                ? Report(tag, ReportParameterType.SUPPLIER, ReportParameterType.GST_RATE, ReportParameterType.PURCHASE_SERIES)
                : Report(tag, tag == "GST_Summary" ? ReportParameterType.NONE : ReportParameterType.COMPANY, ReportParameterType.NONE, ReportParameterType.NONE);
            Assert.Equal(taxable, Sum(rows, "taxable_amt"));
            Assert.Equal(tax, Sum(rows, "gst_amt"));
        }

        [Fact]
        public void CompanyStatementOfOneCompanyHasItsItemsOnly()
        {
            // The fifth argument filters on company C03, so only that company's items should
            // remain.
            DataTable rows = Report("Company_SaleStatement_ItemWise_All", ReportParameterType.COMPANY, ReportParameterType.CUSTOMER, ReportParameterType.ITEMS, ReportParameterType.COMPANY, "C03");
            // Item codes are sorted so the check does not depend on row order.
            Assert.Equal("I0005 I0006", string.Join(" ", rows.Rows.Cast<DataRow>().Select(r => ((string)r["item_code"]).Trim()).OrderBy(c => c)));
            Assert.Equal(455.36m, Sum(rows, "taxable_amt"));
        }

        [Theory]
        [InlineData("GSTR1_B2B", "A000003 A000004 A000005 A000006 A000007", 1089.96)]
        [InlineData("CreditNote_NoteWise", "C0001 C0003", 82.50)]
        [InlineData("DebitNote_NoteWise", "D0001", 80.00)]
        public void ViewerReportsGiveTheDemoRows(string tag, string documents, decimal taxable)
        {
            DataTable rows = new ReportViewerUI(tag).GetReportData(May);
            // Note reports name their document column note_no, and the others name it invoice_no.
            string column = rows.Columns.Contains("note_no") ? "note_no" : "invoice_no";
            Assert.Equal(documents, string.Join(" ", rows.Rows.Cast<DataRow>().Select(r => ((string)r[column]).Trim()).Distinct().OrderBy(d => d)));
            Assert.Equal(taxable, rows.Rows.Cast<DataRow>().Sum(r => (decimal)r["taxable_amt"]));
        }

        [Fact]
        public void CreditNoteWithAnOddPaisaOfTaxShowsTheRecordedTaxAndAmount()
        {
            // Inserts a credit note header whose net 483.95 equals the line's 432.10 plus its
            // recorded tax 51.85. The $n markers are filled from the values that follow.
            DemoRows.Execute("INSERT INTO fatr1501 (acc_no, acc_dt, acc_tp, note_tp, acc_cd, tax_cd, inv_no, inv_dt, reason, net_amt) VALUES ($1, $2, 'CUST', 'Goods', $3, '', $4, $5, '01-Sales Return', $6)",
                "C0099", new DateTime(2021, 5, 27), "0001", "A000003", new DateTime(2021, 5, 3), 483.95m);
            DemoRows.Execute("INSERT INTO fatr1502 (acc_no, item_cd, goods_tp, qty_p, pack, tot_amt, tot_tax, tax_per) VALUES ($1, $2, 'R', 1, 10, $3, $4, 12)", "C0099", "I0001", 432.10m, 51.85m);
            // The finally block removes the inserted rows even when an assertion fails, so later
            // tests see the plain demo data.
            try
            {
                DataRow note = new ReportViewerUI("CreditNote_NoteWise").GetReportData(May).Select("note_no = 'C0099'").Single();
                // The report must show the tax and the amount as recorded, 51.85 and 483.95, and
                // not values recomputed from the 12% rate.
                Assert.Equal(new[] { 51.85m, 483.95m }, new[] { (decimal)note["gst_amt"], (decimal)note["note_amt"] });
            }
            finally
            {
                // Deletes the lines first, then the header, the reverse of the order they were
                // inserted.
                DemoRows.Execute("DELETE FROM fatr1502 WHERE acc_no = $1", "C0099");
                DemoRows.Execute("DELETE FROM fatr1501 WHERE acc_no = $1", "C0099");
            }
        }

        [Fact]
        public void InvalidGSTINListsTheDemoPartyWithABadGSTIN()
        {
            DataTable rows = new ReportViewerUI("ValidateGSTIN").GetReportData(May);
            // Single also requires that exactly one party is listed.
            Assert.Equal("NEW CARE CHEMIST", ((string)rows.Rows.Cast<DataRow>().Single()["name"]).Trim());
        }
    }
}
