using System;
using System.Windows.Forms;

namespace PriroTro
{
    static class Program
    {
        /// <summary>
        /// Opens the home window for the firm code given on the command line.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new ALTAVEXReportingHomeUI(args[0]));
        }
    }
}
