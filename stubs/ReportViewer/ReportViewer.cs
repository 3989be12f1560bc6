// Stand-in for Microsoft's ReportViewer WinForms control (Microsoft.Reporting.WinForms), which no
// registry serves here. It holds only the members the report forms use and shows the rows of the
// first data source as a plain table under the layout's name.
using System.Collections.ObjectModel;
using System.Data;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public class ReportDataSource
    {
        public ReportDataSource(string name, DataTable value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }
        public DataTable Value { get; set; }
    }

    public class LocalReport
    {
        public string ReportPath { get; set; }
        public Collection<ReportDataSource> DataSources { get; } = new Collection<ReportDataSource>();
    }

    public class ReportViewer : UserControl
    {
        private readonly Label title = new Label { Dock = DockStyle.Top };
        private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };

        public ReportViewer()
        {
            Controls.Add(grid);
            Controls.Add(title);
        }

        public LocalReport LocalReport { get; } = new LocalReport();

        public void RefreshReport()
        {
            title.Text = LocalReport.ReportPath;
            grid.DataSource = LocalReport.DataSources.Count > 0 ? LocalReport.DataSources[0].Value : null;
        }
    }
}
