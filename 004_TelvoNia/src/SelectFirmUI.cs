using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace TelvoNia
{
    /// <summary>
    /// Lists the firms of the main folder, the parent of the working directory, and opens the
    /// export screen for the one chosen with the software type of the derived form.
    /// </summary>
    public partial class SelectFirmUI : Form
    {
        private readonly string softwareType;

        public SelectFirmUI(string softwareType)
        {
            InitializeComponent();
            this.softwareType = softwareType;
            DataTable firmsTable = ExportToTallyUI.GetDataTable(Directory.GetParent(Directory.GetCurrentDirectory()).FullName, "SELECT firm_code, firm_code + '  ' + firm_name AS firm FROM firms ORDER BY firm_code");
            listBox_firms.DisplayMember = "firm";
            listBox_firms.ValueMember = "firm_code";
            listBox_firms.DataSource = firmsTable;
        }

        private void button_select_Click(object sender, EventArgs e)
        {
            if (listBox_firms.SelectedValue == null)
                return;
            try
            {
                ExportToTallyUI exportUI = new ExportToTallyUI(softwareType, Convert.ToString(listBox_firms.SelectedValue).Trim());
                Hide();
                exportUI.ShowDialog();
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }

    public class SelectStockistFirmUI : SelectFirmUI
    {
        public SelectStockistFirmUI() : base("S") { }
    }

    public class SelectRetailFirmUI : SelectFirmUI
    {
        public SelectRetailFirmUI() : base("R") { }
    }
}
