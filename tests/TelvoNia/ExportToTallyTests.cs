/*
 * Tests the Tally export by running the program from a copied install folder under a temporary
 * root and checking what it produces. Export switches the process working directory to a
 * PKDRUG5/TALLY copy, exports a date range to an XML file, restores the directory, and then loads
 * the envelope for the voucher assertions. The theory loads a copy of the program into a fresh
 * application domain, runs its Main from a chosen main folder with given arguments, and records
 * the first window it shows. The working directory is process-wide, so every test restores it in a
 * finally block.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using TelvoNia;
using Xunit;

namespace Tests.TelvoNia
{
    /// <summary>
    /// The program finds its data from the working directory and its mode from its own folder, so
    /// each test runs from a folder TALLY under a main folder named PKDRUG5, PHARMA5 or OTHER.
    /// </summary>
    [Collection("WorkingDirectory")]
    public class ExportToTallyTests
    {
        /// <summary>
        /// All tests share this root, and nothing here deletes it, so folders and the XML file are
        /// reused from run to run.
        /// </summary>
        private static readonly string root = Path.Combine(Path.GetTempPath(), "TelvoNiaTests");

        private static string InstallFolder(string mainFolder)
        {
            string folder = Path.Combine(root, mainFolder, "TALLY");
            Directory.CreateDirectory(folder);
            // The copy is overwritten on each call, so a stale copy from an earlier build never
            // stays in the install folder.
            File.Copy(typeof(ExportToTallyUI).Assembly.Location, Path.Combine(folder, "TelvoNia.exe"), true);
            return folder;
        }

        private static XElement Export(DateTime fromDate, DateTime toDate)
        {
            string before = Directory.GetCurrentDirectory();
            string file = Path.Combine(root, "tally.xml");
            try
            {
                Directory.SetCurrentDirectory(InstallFolder("PKDRUG5"));
                // The using block disposes the window once the export returns.
                using (ExportToTallyUI exportUI = new ExportToTallyUI("R", "001"))
                    exportUI.ExportVouchers(fromDate, toDate, file);
            }
            finally
            {
                // The directory is restored even when the export throws, so later tests do not
                // start inside the install folder.
                Directory.SetCurrentDirectory(before);
            }
            // The file path is absolute, so it still loads after the directory is restored; if the
            // export threw, nothing is loaded.
            return XElement.Load(file);
        }

        /// <summary>
        /// Invariant culture makes "-184.00" parse with a period as the decimal separator whatever
        /// the machine's culture.
        /// </summary>
        private static decimal Amount(XElement entry) => decimal.Parse(entry.Element("AMOUNT").Value, System.Globalization.CultureInfo.InvariantCulture);

        [Fact]
        public void Export_May2021_OneBalancedVoucherPerInvoiceAndBill()
        {
            XElement envelope = Export(new DateTime(2021, 5, 1), new DateTime(2021, 5, 31));

            var vouchers = envelope.Descendants("VOUCHER").ToList();
            // Each voucher is flattened to type|number|date|party followed by ledger=amount pairs
            // in document order, so one string checks a whole voucher.
            string[] actual = vouchers.Select(v => string.Join("|", v.Attribute("VCHTYPE").Value, v.Element("VOUCHERNUMBER").Value, v.Element("DATE").Value,
                v.Element("PARTYLEDGERNAME").Value, string.Join(" ", v.Elements("ALLLEDGERENTRIES.LIST").Select(e => e.Element("LEDGERNAME").Value + "=" + e.Element("AMOUNT").Value)))).ToArray();
            // The array comparison is ordered, so the sales vouchers must come first in this
            // sequence, followed by the purchase bills.
            Assert.Equal(new[]
            {
                "Sales|A000003|20210503|SHREE MEDICAL STORES|SHREE MEDICAL STORES=-184.00 Sales Account=161.38 CGST=11.31 SGST=11.31",
                "Sales|A000004|20210507|CITY HOSPITAL PHARMACY|CITY HOSPITAL PHARMACY=-400.00 Sales Account=343.75 CGST=28.12 SGST=28.13",
                "Sales|A000005|20210512|MUMBAI DRUG HOUSE|MUMBAI DRUG HOUSE=-480.00 Sales Account=428.58 IGST=51.42",
                "Sales|B000001|20210515|CASH|CASH=-105.00 Sales Account=100.71 CGST=2.14 SGST=2.15",
                "Sales|B000002|20210520|RAMESH PATEL|RAMESH PATEL=-32.00 Sales Account=27.12 CGST=2.44 SGST=2.44",
                "Sales|A000006|20210525|NEW CARE CHEMIST|NEW CARE CHEMIST=-140.00 Sales Account=125.00 CGST=7.50 SGST=7.50",
                "Sales|B000003|20210528|SHARMA CLINIC|SHARMA CLINIC=-120.00 Sales Account=93.75 IGST=26.25",
                "Sales|A000007|20210530|SHREE MEDICAL STORES|SHREE MEDICAL STORES=-35.00 Sales Account=31.25 CGST=1.88 SGST=1.87",
                "Purchase|WMA/555|20210508|WESTERN MEDI AGENCIES|WESTERN MEDI AGENCIES=913.60 Purchase Account=-770.00 IGST=-143.60",
                "Purchase|LS/12|20210518|LOCAL SURGICALS|LOCAL SURGICALS=157.50 Purchase Account=-150.00 CGST=-3.75 SGST=-3.75",
                "Purchase|GPD/230|20210522|GUJARAT PHARMA DISTRIBUTORS|GUJARAT PHARMA DISTRIBUTORS=221.60 Purchase Account=-200.00 CGST=-10.80 SGST=-10.80",
            }, actual);
            foreach (XElement voucher in vouchers)
            {
                var entries = voucher.Elements("ALLLEDGERENTRIES.LIST").ToList();
                // Every voucher must balance, for example -184.00 + 161.38 + 11.31 + 11.31 = 0.
                Assert.Equal(0m, entries.Sum(Amount));
                // A negative amount must be flagged Yes and any other amount No.
                Assert.All(entries, e => Assert.Equal(Amount(e) < 0 ? "Yes" : "No", e.Element("ISDEEMEDPOSITIVE").Value));
            }
        }

        [Fact]
        public void Export_PeriodWithoutBills_EnvelopeWithoutVouchers()
        {
            XElement envelope = Export(new DateTime(2021, 7, 1), new DateTime(2021, 7, 31));

            // Even with no bills in the period, the header and body are still written.
            Assert.Equal("Import Data", envelope.Element("HEADER").Element("TALLYREQUEST").Value);
            XElement importData = envelope.Element("BODY").Element("IMPORTDATA");
            Assert.Equal("Vouchers", importData.Element("REQUESTDESC").Element("REPORTNAME").Value);
            Assert.Empty(importData.Element("REQUESTDATA").Elements());
        }

        /// <summary>
        /// Runs Main of a copy of the program in its own application domain, so that its
        /// assembly location is the copy's, and closes the first window it shows.
        /// </summary>
        public class MainRunner : MarshalByRefObject
        {
            /// <summary>
            /// Returns the first form's type name and title, separated by a space, or null if no
            /// form opened before Main returned.
            /// </summary>
            public string Run(string exePath, string[] args)
            {
                string opened = null;
                // The Idle handler fires inside the program's message loop; the null check ensures
                // it closes only the first form it sees.
                Application.Idle += (sender, e) =>
                {
                    if (opened != null || Application.OpenForms.Count == 0)
                        return;
                    Form form = Application.OpenForms[0];
                    opened = form.GetType().Name + " " + form.Text;
                    form.Close();
                };
                Assembly program = Assembly.LoadFrom(exePath);
                // Main is non-public and static, so it is found with these binding flags, and the
                // args array is wrapped as its single parameter.
                program.GetType("TelvoNia.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
                return opened;
            }
        }

        /// <summary>
        /// Each case pairs a main folder and arguments with the expected window; for example, OTHER
        /// shows SelectSoftwareTypeUI even when given "001".
        /// </summary>
        [Theory]
        [InlineData("PHARMA5", new string[0], "SelectStockistFirmUI Tally Export")]
        [InlineData("PKDRUG5", new string[0], "SelectRetailFirmUI Tally Export")]
        [InlineData("OTHER", new string[0], "SelectSoftwareTypeUI Tally Export")]
        [InlineData("PHARMA5", new[] { "201" }, "ExportToTallyUI Stockist - Export to Tally")]
        [InlineData("PKDRUG5", new[] { "001" }, "ExportToTallyUI Retail - Export to Tally")]
        [InlineData("OTHER", new[] { "001" }, "SelectSoftwareTypeUI Tally Export")]
        [InlineData("PKDRUG5", new[] { "999" }, "MessageBoxForm ")]
        public void Main_ExeFolderPicksScreen(string mainFolder, string[] args, string expected)
        {
            string before = Directory.GetCurrentDirectory();
            string folder = InstallFolder(mainFolder);
            // The test directory is the application base so the new domain can resolve the test
            // assembly and create MainRunner.
            AppDomain domain = AppDomain.CreateDomain(mainFolder, null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            try
            {
                Directory.SetCurrentDirectory(folder);
                // MainRunner derives from MarshalByRefObject, so this returns a proxy and Run
                // executes inside the new domain.
                MainRunner runner = (MainRunner)domain.CreateInstanceAndUnwrap(typeof(MainRunner).Assembly.FullName, typeof(MainRunner).FullName);
                Assert.Equal(expected, runner.Run(Path.Combine(folder, "TelvoNia.exe"), args));
            }
            finally
            {
                Directory.SetCurrentDirectory(before);
                // The directory is restored before unloading, and unloading discards the statics
                // the program set in that domain.
                AppDomain.Unload(domain);
            }
        }
    }
}
