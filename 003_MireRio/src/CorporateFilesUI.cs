using System.IO;
using System.Windows.Forms;

namespace MireRio
{
    /// <summary>
    /// Main window for the firm: shows the firm and the corporate files found in the working
    /// directory, where Program writes them before this window opens.
    /// </summary>
    public partial class CorporateFilesUI : Form
    {
        public CorporateFilesUI(string firmCode, string imsCode, bool showSAS)
        {
            InitializeComponent();
            lblFirm.Text = firmCode + "  " + Firm.FirmName + "  GSTIN " + Firm.FirmGSTIN + "  IMS " + imsCode;
            foreach (string type in showSAS ? new[] { "D", "P", "G", "S", "SAS" } : new[] { "D", "P", "G", "S" })
            {
                string file = type + "88888" + "30042021" + ".txt";
                if (File.Exists(file)) lstFiles.Items.Add(file);
            }
        }
    }
}
