/*
 * Drives the custom-report configure dialog against demo firm 001's custom report table, then runs
 * a saved report through UserInputUI with parameters built the way the home window builds them.
 * Each test gets its own home window from a field initializer, and Dispose closes it and restores
 * the working directory. Configure shows the dialog over a freshly read table and counts its
 * CustomReportConfigured events. Enter fills the name and three filter combos, then clicks a
 * button. Read refills the table after each step, so the asserts see what was stored. The table
 * holds two rows before and after every test.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PriroTro;
using PriroTro.DataSetRetailTableAdapters;
using Xunit;

namespace Tests.PriroTro
{
    /// <summary>
    /// Custom reports of demo firm 001 through the configure dialog and the CUSTOM report, given
    /// what the home window gives them: the table read by the adapter, and a row with the
    /// parameters its GetFilterType makes.
    /// </summary>
    [Collection("WorkingDirectory")]
    public class CustomReportTests : IDisposable
    {
        /// <summary>
        /// Field initializers run in declaration order, so the directory is captured before
        /// HomeTests.Home.Open runs.
        /// </summary>
        private readonly string _before = Directory.GetCurrentDirectory();
        private readonly HomeTests.Home _home = HomeTests.Home.Open();
        /// <summary>
        /// Counts CustomReportConfigured raises: add, change and delete give 3; a refused name
        /// gives 0.
        /// </summary>
        private int _configured;

        public void Dispose()
        {
            _home.Dispose();
            Directory.SetCurrentDirectory(_before);
        }

        private static DataSetRetail.CustomReportDataTable Read()
        {
            DataSetRetail.CustomReportDataTable table = new DataSetRetail.CustomReportDataTable();
            // A new adapter fills a new table on each call, so the result reflects what is stored
            // now, not the dialog's own copy.
            new CustomReportTableAdapter().Fill(table);
            return table;
        }

        /// <summary>
        /// Single throws when the name matches no control or more than one anywhere in the control
        /// tree, so a renamed or duplicated control fails at lookup.
        /// </summary>
        private static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        private CustomReportConfigureUI Configure()
        {
            CustomReportConfigureUI ui = new CustomReportConfigureUI(Read());
            // The handler is attached before Show, so events raised while the dialog is open are
            // counted.
            ui.CustomReportConfigured += (s, e) => _configured++;
            ui.Show();
            return ui;
        }

        private static void Enter(CustomReportConfigureUI ui, string name, string filter1, string filter2, string filter3, string button)
        {
            Find<TextBox>(ui, "textBox_name").Text = name;
            Find<ComboBox>(ui, "comboBox_filter1").SelectedItem = filter1;
            Find<ComboBox>(ui, "comboBox_filter2").SelectedItem = filter2;
            Find<ComboBox>(ui, "comboBox_filter3").SelectedItem = filter3;
            Find<Button>(ui, button).PerformClick();
        }

        private ReportParameterType FilterType(object name)
        {
            // GetFilterType is a non-public instance method, so it is reached by reflection on
            // _home. Convert.ToString turns a DBNull filter column into an empty string, which is
            // then trimmed.
            return (ReportParameterType)typeof(ALTAVEXReportingHomeUI).GetMethod("GetFilterType", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(_home, new object[] { Convert.ToString(name).Trim() });
        }

        private DataTable Run(DataRow report, ReportParameterType filter, string value)
        {
            // Parameters 0 to 2 are fixed, and 3 to 5 follow rep_fil1, rep_fil2 and rep_fil3 in
            // that order.
            ReportParameters parameters = new ReportParameters { Parameter0 = ReportParameterType.REG_UNREG, Parameter1 = ReportParameterType.STATE_CENTRAL, Parameter2 = ReportParameterType.CASH_CREDIT,
                Parameter3 = FilterType(report["rep_fil1"]), Parameter4 = FilterType(report["rep_fil2"]), Parameter5 = FilterType(report["rep_fil3"]) };
            using (UserInputUI ui = new UserInputUI("CUSTOM", parameters, report))
            {
                ui.dateTimePicker_fromDate.Value = new DateTime(2021, 5, 1);
                ui.dateTimePicker_toDate.Value = new DateTime(2021, 5, 31);
                ui.Filters[filter].SelectedValue = value;
                // The data is fetched before the using block disposes the form.
                return ui.GetReportData();
            }
        }

        [Fact]
        public void AddedReportRunsWithItsFiltersThenIsChangedAndDeleted()
        {
            using (CustomReportConfigureUI ui = Configure())
            {
                Enter(ui, "Supplier hsn purchase", "SUPPLIER", "HSN", "NONE", "button_add");
                // The mixed-case name is looked up in upper case, so the dialog is expected to
                // store names upper-cased.
                DataRow report = Read().Select("rep_name = 'SUPPLIER HSN PURCHASE'").Single();
                try
                {
                    DataTable rows = Run(report, ReportParameterType.SUPPLIER, "0002");
                    Assert.NotEmpty(rows.Rows);
                    Assert.All(rows.Rows.Cast<DataRow>(), r => Assert.Equal("0002", Convert.ToString(r["supplier_code"]).Trim()));
                    // An empty supplier value lifts the filter: May 2021 then yields rows from
                    // three distinct suppliers.
                    Assert.Equal(3, Run(report, ReportParameterType.SUPPLIER, "").Select().Select(r => r["supplier_code"]).Distinct().Count());

                    ListBox list = Find<ListBox>(ui, "listBox_reports");
                    // FindStringExact returns -1 when no item matches, which leaves nothing
                    // selected for the change.
                    list.SelectedIndex = list.FindStringExact("SUPPLIER HSN PURCHASE");
                    Enter(ui, "Supplier item purchase", "SUPPLIER", "ITEMS", "NONE", "button_change");
                    Assert.Equal("ITEMS", Read().Select("rep_name = 'SUPPLIER ITEM PURCHASE'").Single()["rep_fil2"].ToString().Trim());
                    // The old name must be gone, so the change rewrote the row rather than adding
                    // one.
                    Assert.Empty(Read().Select("rep_name = 'SUPPLIER HSN PURCHASE'"));

                    list.SelectedIndex = list.FindStringExact("SUPPLIER ITEM PURCHASE");
                    Find<Button>(ui, "button_delete").PerformClick();
                    Assert.Equal(2, Read().Rows.Count);
                    Assert.Equal(3, _configured);
                }
                finally
                {
                    // Removing every SUPPLIER* row in finally keeps a failed assert from leaving
                    // rows behind for tests that expect 2.
                    DataSetRetail.CustomReportDataTable table = Read();
                    foreach (DataRow row in table.Select("rep_name LIKE 'SUPPLIER*'"))
                        row.Delete();
                    new CustomReportTableAdapter().Update(table);
                }
            }
        }

        [Fact]
        public void NameOfThreeCharactersIsRefusedWithTheLibrarysMessageAndNothingSaved()
        {
            using (CustomReportConfigureUI ui = Configure())
            {
                Enter(ui, "ABC", "COMPANY", "NONE", "NONE", "button_add");
                Assert.Equal("Report name must be between 5 to 60 characters long.", Find<Label>(ui, "label_message").Text);
                Assert.Equal(2, Read().Rows.Count);
                Assert.Equal(0, _configured);
            }
        }

        [Fact]
        public void DialogOpensWithNoReportChosenSoAddAtOnceAsksForAName()
        {
            using (CustomReportConfigureUI ui = Configure())
            {
                // DoEvents lets the newly shown dialog handle its queued messages, so the click
                // sees the dialog's opening state.
                Application.DoEvents();
                Find<Button>(ui, "button_add").PerformClick();
                Assert.Equal("Report name can not be blank", Find<Label>(ui, "label_message").Text);
                Assert.Equal(2, Read().Rows.Count);
            }
        }

        [Fact]
        public void MissingTableGivesTheWordingTheHomeWindowLooksFor()
        {
            CustomReportTableAdapter adapter = new CustomReportTableAdapter();
            // The data source points at a NOFIRM folder, so the custom report table cannot be
            // opened.
            adapter.Connection.ConnectionString = "Provider=VFPOLEDB.1;Data Source=" + Path.Combine(HomeTests.MainFolder, "NOFIRM");
            Exception ex = Assert.ThrowsAny<Exception>(() => adapter.Fill(new DataSetRetail.CustomReportDataTable()));
            // Upper-casing makes the check independent of the letter case in the provider's
            // message.
            Assert.Contains("FILE 'FAMS0113.DBF' DOES NOT EXIST", ex.Message.ToUpper());
            // Passing a null table is what the dialog receives when the read fails.
            using (CustomReportConfigureUI ui = new CustomReportConfigureUI(null))
                Assert.Equal("Custom report table could not be read.", Find<Label>(ui, "label_message").Text);
        }
    }
}
