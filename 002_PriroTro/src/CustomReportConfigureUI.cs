/*
 * Keeps the firm's custom reports, each a name and three filter choices, by editing in place the
 * CustomReportDataTable that the caller passes in. The constructor loads the three filter lists
 * and binds the report list to the table. Picking a report copies its row into the inputs. Add,
 * Change and Delete first check the inputs with IsValid where they need to. They write FormValues
 * into a new or selected row, and Save then sends every pending change of the table to FAMS0113. A
 * failed save rolls the table back. A successful save raises CustomReportConfigured.
 */
using System;
using System.Data;
using System.Windows.Forms;
using RenraVia;

namespace PriroTro
{
    /// <summary>
    /// Adds, changes and deletes the firm's custom reports: a name and three filters each. Every
    /// change is saved at once, then CustomReportConfigured is raised.
    /// </summary>
    public partial class CustomReportConfigureUI : Form
    {
        /// <summary>
        /// Raised only after the adapter's Update returns without an exception.
        /// </summary>
        public event EventHandler CustomReportConfigured;

        /// <summary>
        /// Null when the constructor gets any other table type or null. In that case the input
        /// panel, which holds the buttons, is disabled, so no handler can reach this field.
        /// </summary>
        private readonly DataSetRetail.CustomReportDataTable _customReports;

        /// <summary>
        /// The filter names the home window's GetFilterType knows; NONE leaves a filter unused.
        /// </summary>
        private static readonly string[] FilterNames = { "NONE", "COMPANY", "CUSTOMER", "GST_RATE", "HSN", "ITEMS", "PURCHASE_SERIES", "SALE_SERIES", "SUPPLIER", "DOCTOR" };

        public CustomReportConfigureUI(DataTable customReports)
        {
            // Must run first, because it creates the combo boxes and labels used below.
            InitializeComponent();
            // All three lists get the same items in the same order, so index 0 is "NONE" in each.
            foreach (ComboBox comboBox in new[] { comboBox_filter1, comboBox_filter2, comboBox_filter3 })
                comboBox.Items.AddRange(FilterNames);
            // A reference conversion, so list edits and saves act on the caller's own table.
            _customReports = customReports as DataSetRetail.CustomReportDataTable;
            if (_customReports == null)
            {
                label_message.Text = "Custom report table could not be read.";
                panel_input.Enabled = false;
                return;
            }
            // DisplayMember is set before DataSource so the items show rep_name from the start.
            listBox_reports.DisplayMember = "rep_name";
            listBox_reports.DataSource = _customReports;
            // With no selection, SelectedReport is null and the change handler returns early, so
            // the inputs stay blank.
            listBox_reports.SelectedIndex = -1;
            // Under Mono the bound list selects its first report once shown; the dialog opens with none.
            Shown += (s, e) => { listBox_reports.SelectedIndex = -1; textBox_name.Text = ""; };
        }

        /// <summary>
        /// The bound items are DataRowView objects. Row gives the table's own row, so writes to it
        /// change the table directly.
        /// </summary>
        private DataRow SelectedReport
        {
            get { return listBox_reports.SelectedItem == null ? null : ((DataRowView)listBox_reports.SelectedItem).Row; }
        }

        private void listBox_reports_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A cleared selection leaves the last shown values in the inputs.
            if (SelectedReport == null)
                return;
            textBox_name.Text = Convert.ToString(SelectedReport["rep_name"]).Trim();
            // FilterName always returns a listed item, so each combo ends up with a selection even
            // for an unknown stored value.
            comboBox_filter1.SelectedItem = FilterName(SelectedReport["rep_fil1"]);
            comboBox_filter2.SelectedItem = FilterName(SelectedReport["rep_fil2"]);
            comboBox_filter3.SelectedItem = FilterName(SelectedReport["rep_fil3"]);
        }

        /// <summary>
        /// Trims the stored text and keeps it only if it matches a listed name exactly. For
        /// example, " HSN " gives "HSN", while "hsn" or "REGION" gives "NONE". DBNull converts to
        /// "", which also gives "NONE".
        /// </summary>
        private static string FilterName(object value)
        {
            string name = Convert.ToString(value).Trim();
            return Array.IndexOf(FilterNames, name) < 0 ? "NONE" : name;
        }

        private void button_add_Click(object sender, EventArgs e)
        {
            if (!IsValid())
                return;
            DataRow row = _customReports.NewRow();
            // FormValues is ordered like the table's columns: rep_name, rep_fil1, rep_fil2,
            // rep_fil3.
            row.ItemArray = FormValues();
            _customReports.Rows.Add(row);
            Save();
        }

        private void button_change_Click(object sender, EventArgs e)
        {
            if (SelectedReport == null || !IsValid())
                return;
            // A renamed row still holds its original rep_name, which the adapter's UPDATE uses to
            // find the stored record.
            SelectedReport.ItemArray = FormValues();
            Save();
        }

        private void button_delete_Click(object sender, EventArgs e)
        {
            if (SelectedReport == null)
                return;
            // Marks the row Deleted, or removes it outright if it was never saved, so Save sends a
            // DELETE only for stored rows.
            SelectedReport.Delete();
            Save();
        }

        private object[] FormValues()
        {
            // The name is stored trimmed and upper-cased, so "sales by hsn " becomes "SALES BY
            // HSN". The filters are the selected strings, which IsValid checks for each combo
            // first.
            return new object[] { textBox_name.Text.Trim().ToUpper(), comboBox_filter1.SelectedItem, comboBox_filter2.SelectedItem, comboBox_filter3.SelectedItem };
        }

        /// <summary>
        /// Shows the first message of the library's checks on the name and the three filters.
        /// </summary>
        private bool IsValid()
        {
            // The library returns an empty string when the text passes. Any other message is shown
            // after "Report name ".
            string message = InputValidation.TextValidation(textBox_name.Text.Trim(), false, false, 5, 60);
            if (message != string.Empty)
                message = "Report name " + message;
            else
            {
                // The combos are only checked once the name passes. The first failing combo's
                // message wins.
                foreach (ComboBox comboBox in new[] { comboBox_filter1, comboBox_filter2, comboBox_filter3 })
                {
                    message = InputValidation.ComboBoxValidation(comboBox.SelectedIndex);
                    if (message != string.Empty)
                    {
                        message = "Filter " + message;
                        break;
                    }
                }
            }
            // An empty message also clears any earlier error or "Saved." text.
            label_message.Text = message;
            return message == string.Empty;
        }

        /// <summary>
        /// Saves the table and tells the home window.
        /// </summary>
        private void Save()
        {
            try
            {
                // Sends all pending inserts, updates and deletes of the table, not only the last
                // edit. The data adapter accepts each row it saves.
                new DataSetRetailTableAdapters.CustomReportTableAdapter().Update(_customReports);
                label_message.Text = "Saved.";
                CustomReportConfigured?.Invoke(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                // Reverts every change not yet accepted, so rows the adapter did not save return
                // to their last loaded or saved values.
                _customReports.RejectChanges();
                MessageBox.Show(ex.ToString());
            }
        }
    }
}
