using System;
using System.Windows.Forms;

namespace PriroTro
{
    /// <summary>
    /// Raises FileTypeSelected with the chosen type, then closes. Closing the window without a
    /// choice raises nothing.
    /// </summary>
    public partial class SelectFileTypeUI : Form
    {
        public event EventHandler<ExportFileTypeEventArgs> FileTypeSelected;

        public SelectFileTypeUI()
        {
            InitializeComponent();
        }

        private void button_excel_Click(object sender, EventArgs e)
        {
            FileTypeSelected?.Invoke(this, new ExportFileTypeEventArgs(ExportFileType.EXCEL));
            Close();
        }

        private void button_json_Click(object sender, EventArgs e)
        {
            FileTypeSelected?.Invoke(this, new ExportFileTypeEventArgs(ExportFileType.JSON));
            Close();
        }
    }
}
