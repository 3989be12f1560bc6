using System;
using System.Windows.Forms;

namespace PriroTro
{
    static class Program
    {
        /// <summary>
        /// Opens the home window for the firm code given on the command line; the window closes
        /// itself when the firm cannot be read.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            ALTAVEXReportingHomeUI home = new ALTAVEXReportingHomeUI(args[0]);
            if (!home.IsDisposed)
                Application.Run(home);
        }
    }
}
