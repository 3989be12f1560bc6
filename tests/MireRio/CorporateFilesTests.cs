/*
 * Runs MireRio.exe under mono in a fresh temporary folder, waits for its text files, then checks
 * their pipe-separated lines field by field. The class fixture makes one run with 001 IMS1 SAS,
 * and the first six tests share it; the last two tests start runs of their own. Run keys each file
 * by its name less a 17-character tail. It also reports whether the process was still running,
 * which the tests read as its window being open.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace Tests.MireRio
{
    /// <summary>
    /// Starts MireRio.exe as the README does, from a working folder whose parent is the PKDRUG5 main
    /// folder, on the demo data (bash stubs/db/start.sh), and reads the files it writes there.
    /// </summary>
    public class CorporateFilesFixture
    {
        public readonly Dictionary<string, string[]> Files;
        public readonly bool WindowOpened;

        /// <summary>
        /// xUnit builds this once for the test class, so all its tests share one process run.
        /// </summary>
        public CorporateFilesFixture() { Files = CorporateFilesTests.Run(out WindowOpened, "001", "IMS1", "SAS"); }
    }

    public class CorporateFilesTests : IClassFixture<CorporateFilesFixture>
    {
        private readonly CorporateFilesFixture run;
        public CorporateFilesTests(CorporateFilesFixture fixture) { run = fixture; }

        internal static Dictionary<string, string[]> Run(out bool windowOpened, params string[] args)
        {
            // The GUID-named root keeps each run's files apart, since every file in work is read
            // back afterwards.
            string work = Path.Combine(Path.GetTempPath(), "mirerio-" + Guid.NewGuid().ToString("N"), "PKDRUG5", "work");
            Directory.CreateDirectory(work);
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MireRio.exe");
            var process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args)) { WorkingDirectory = work, UseShellExecute = false });
            string last = Path.Combine(work, (args.Length > 2 ? "SAS" : "S") + "8888830042021.txt");
            // Polls every 100 ms for up to 60 s until that file exists or the process ends. Past
            // 15 s it keeps waiting only if the D file exists, so a run that writes nothing is
            // given up after about 15 s.
            for (int i = 0; i < 600 && !File.Exists(last) && !process.HasExited && (i < 150 || File.Exists(Path.Combine(work, "D8888830042021.txt"))); i++) Thread.Sleep(100);
            // The 3 s pause lets a run without a window end on its own before HasExited is read.
            Thread.Sleep(3000);
            windowOpened = !process.HasExited;
            // A process still running counts as an open window; it is killed and awaited before
            // the folder is read.
            if (windowOpened) process.Kill();
            process.WaitForExit();
            // D8888830042021.txt gives key D. A file name shorter than 17 characters would throw,
            // and an empty folder gives an empty dictionary.
            return Directory.GetFiles(work).ToDictionary(f => Path.GetFileName(f).Substring(0, Path.GetFileName(f).Length - 17), f => File.ReadAllLines(f));
        }

        /// <summary>
        /// Single fails the test unless exactly one line has key in that field.
        /// </summary>
        private string[] Row(string type, int column, string key) => run.Files[type].Select(l => l.Split('|')).Single(f => f[column] == key);

        [Fact]
        public void Job_WritesTheFiveFilesAndOpensTheWindow()
        {
            Assert.True(run.WindowOpened);
            Assert.Equal(new[] { "D", "G", "P", "S", "SAS" }, run.Files.Keys.OrderBy(k => k, StringComparer.Ordinal));
        }

        [Fact]
        public void PartyFile_ListsCustomersCashSuppliersAndDoctorsWithPrefixes()
        {
            Assert.Equal("VER_VENDORID|Retailer_ID|Code|Data_Type|Name|Address|Address1|address2|City|State|Zip|Mobile|Email|Telephone|GSTN|Dl_DrRG_HL_Id|Master_Type|Gender|Age|Dr_speciality|Remark", run.Files["D"][0]);
            var registered = Row("D", 2, "C0001");
            // By the header, fields 4, 14 and 16 are Name, GSTN and Master_Type.
            Assert.Equal(new[] { "SHREE MEDICAL STORES", "24AABFS5678L1ZQ", "1" }, new[] { registered[4], registered[14], registered[16] });
            var cash = Row("D", 2, "C0005");
            Assert.Equal(new[] { "CASH", "", "VADODARA", "" }, new[] { cash[4], cash[5], cash[8], cash[14] });
            Assert.Equal("4", Row("D", 2, "S0002")[16]);
            var doctor = Row("D", 2, "D0001");
            Assert.Equal(new[] { "DR. A. MEHTA", "G-12345", "3" }, new[] { doctor[4], doctor[15], doctor[16] });
            Assert.Equal(13, run.Files["D"].Length);
        }

        [Theory]
        [InlineData("I0001", "10 TAB")]
        [InlineData("I0004", "PCS")]
        [InlineData("I0005", "NOS")]
        [InlineData("I0006", "TUBE")]
        public void ProductFile_EachProductHasItsOwnUom(string product, string uom)
        {
            var row = Row("P", 7, product);
            Assert.Equal(uom, row[10]);
            Assert.Equal(uom, row[12]);
        }

        [Fact]
        public void PurchaseFile_HasMayReceiptsWithTypeAndDateFormats()
        {
            var rows = run.Files["G"].Skip(1).Select(l => l.Split('|')).ToList();
            Assert.Equal(7, rows.Count);
            Assert.DoesNotContain(rows, r => r[5] == "GPD/301");
            // Field 15 is 1 for the received line and 2 for the returned one.
            var received = rows.Single(r => r[3] == "I0001");
            Assert.Equal(new[] { "S0001", "29-04-2021", "GPD/188", "12-2023", "20.00", "2.00", "294.00", "1" },
                new[] { received[2], received[4], received[5], received[7], received[8], received[9], received[14], received[15] });
            var returned = rows.Single(r => r[3] == "I0003" && r[5] == "GPD/230");
            Assert.Equal(new[] { "22-05-2021", "2" }, new[] { returned[4], returned[15] });
        }

        [Fact]
        public void SaleFile_HasMayLinesWithTypeAndDateFormats()
        {
            var rows = run.Files["S"].Skip(1).Select(l => l.Split('|')).ToList();
            Assert.Equal(13, rows.Count);
            Assert.All(rows, r => Assert.EndsWith("-05-2021", r[5]));
            var sale = rows.Single(r => r[6] == "A000004" && r[4] == "I0002");
            // Field 12 times field 9 gives field 14: 62.5 × 4 = 250.
            Assert.Equal(new[] { "C0002", "D0002", "07-05-2021", "05-2021", "4.00", "1.00", "62.5000", "250.00", "1" },
                new[] { sale[2], sale[3], sale[5], sale[8], sale[9], sale[10], sale[12], sale[14], sale[15] });
            Assert.Equal("2", rows.Single(r => r[6] == "A000007" && r[4] == "I0001")[15]);
        }

        [Fact]
        public void StockSummary_OpeningMovementsAndClosingAddUp()
        {
            Assert.StartsWith("H|1.1;V2225;1.0;1|88888|01-05-2021|31-05-2021|", run.Files["SAS"][0]);
            var rows = run.Files["SAS"].Skip(1).Select(l => l.Split('|')).ToList();
            Assert.Equal(7, rows.Count);
            Func<string[], int, decimal> n = (r, i) => decimal.Parse(r[i], CultureInfo.InvariantCulture);
            // 10 bought + 2 free - 3 sold in April + 5 opening = 14; May: +20 +2 received, +1 returned, -15 sold.
            var paracetamol = rows.Single(r => r[1] == "I0001");
            // With fields 9 to 11, 13 and 14 at zero, the identity below gives 14 + 20 + 2 + 1 −
            // 15 = 22 for the closing field 15.
            Assert.Equal(new[] { 14m, 20m, 2m, 1m, 15m, 22m }, new[] { 5, 6, 7, 8, 12, 15 }.Select(i => n(paracetamol, i)));
            // On every line, closing field 15 must equal fields 5 to 9 plus field 14, less fields
            // 10 to 13.
            Assert.All(rows, r => Assert.Equal(n(r, 15), n(r, 5) + n(r, 6) + n(r, 7) + n(r, 8) + n(r, 9) - n(r, 10) - n(r, 11) - n(r, 12) - n(r, 13) + n(r, 14)));
            var amoxycillin = rows.Single(r => r[1] == "I0002");
            // Field 14 may be negative, as -1 here.
            Assert.Equal(new[] { 26m, -1m, 3m }, new[] { 5, 14, 20 }.Select(i => n(amoxycillin, i)));
            Assert.Equal(8m, n(rows.Single(r => r[1] == "I0003"), 21));
        }

        [Theory]
        [InlineData(new[] { "001", "IMS1" }, new[] { "D", "G", "P", "S" })]
        [InlineData(new[] { "999", "IMS1", "SAS" }, new string[0])]
        public void Main_WritesSasOnlyWithThirdArgumentAndNothingForAnUnknownFirm(string[] args, string[] expected)
        {
            // Firm 999 writes no file, so Run waits about 15 s unless the process ends first.
            var files = Run(out _, args);
            Assert.Equal(expected, files.Keys.OrderBy(k => k, StringComparer.Ordinal));
        }

        [Fact]
        public void Main_WithoutArgumentsEndsWithoutAWindow()
        {
            // With no arguments nothing is written, and the process must end by itself.
            Assert.Empty(Run(out bool windowOpened));
            Assert.False(windowOpened);
        }
    }
}
