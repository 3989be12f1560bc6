using System;
using System.Windows.Forms;

namespace TelvoNia
{
    public partial class SelectSoftwareTypeUI : Form
    {
        public SelectSoftwareTypeUI()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens the firm list of the chosen software type in place of this form.
        /// </summary>
        private void button_Click(object sender, EventArgs e)
        {
            try
            {
                Form firmList = sender == button_stockist ? (Form)new SelectStockistFirmUI() : new SelectRetailFirmUI();
                Hide();
                firmList.ShowDialog();
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
