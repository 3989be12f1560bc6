/*
 * Main picks the startup window from the executable's folder and whether a command-line argument
 * was given. A folder containing PHARMA5 or PKDRUG5 opens either the export window (with an
 * argument) or a firm picker (without one). Any other folder opens the software-type picker.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Diagnostics;


namespace TelvoNia {
    internal static class Program {
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SetProcessDPIAware")] private static extern bool SetProcessDPIAware();
        [STAThread] private static void Main(string[] args) {
            // The call is only made on NT version 6 or later.
            if (System.Environment.OSVersion.Platform == PlatformID.Win32NT && System.Environment.OSVersion.Version.Major >= 6) SetProcessDPIAware();
            Application.EnableVisualStyles();
            // This has to run before any window is created, or WinForms throws.
            Application.SetCompatibleTextRenderingDefault(false);
            try {
                if (args.Length > 0) {
                    // The path is uppercased, so any casing matches. PHARMA5 is tested first, so a
                    // path containing both names gets "S". Only args[0] is used.
                    if (Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location).ToUpper().Contains("PHARMA5")) Application.Run(new ExportToTallyUI("S", args[0]));
                    else if (Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location).ToUpper().Contains("PKDRUG5")) Application.Run(new ExportToTallyUI("R", args[0]));
                    else Application.Run(new SelectSoftwareTypeUI());
                }
                else {
                    if (Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location).ToUpper().Contains("PHARMA5")) Application.Run(new SelectStockistFirmUI());
                    else if (Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location).ToUpper().Contains("PKDRUG5")) Application.Run(new SelectRetailFirmUI());
                    else Application.Run(new SelectSoftwareTypeUI());
                }
            }
            catch (Exception ex){
                // The relative installer name resolves against the current working directory, not
                // the executable's folder.
                if (ex.Message.Contains("VFPOLEDB.1")) Process.Start("VFPOLEDBSetup.msi");
                else MessageBox.Show(ex.Message);
                Application.Exit();
            }
        }
    }
}
