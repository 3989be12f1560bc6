using System;
using System.IO;
using PriroTro;
using Xunit;

namespace Tests.PriroTro
{
    [Collection("AnnualExport")]
    public class GSTR3BExportTests
    {
        /// <summary>
        /// Demo firm 001 (Gujarat), April 2021 - March 2022. 3.1: registered and unregistered sales
        /// at 5-28% less the three customer credit notes, IGST for Maharashtra and Delhi; the 0% sale
        /// of 15.00 as nil rated. 4: purchase tax of the registered suppliers, reversed by debit
        /// notes D0001 (intra, 22.40) and D0002 (inter, 5.40). 5: the 0% purchase of 100.00.
        /// </summary>
        [Fact]
        public void GSTR3BHoldsTheDemoSalesNotesAndPurchases()
        {
            var book = AnnualExport.Run("GSTR3B.xlsm", (path, input) => new GSTR3BExcelExportUI(path, input));
            Assert.Equal(new[] { "1549.53", "75.28", "71.4", "71.4", "0", "15" }, AnnualExport.Cells(book, "GSTR-3B", "B5", "C5", "D5", "E5", "F5", "B7"));
            Assert.Equal(new[] { "143.6", "223.94", "223.94", "0", "5.4", "11.2", "11.2", "0", "138.2", "212.74", "212.74", "0" },
                AnnualExport.Cells(book, "GSTR-3B", "B13", "C13", "D13", "E13", "B14", "C14", "D14", "E14", "B15", "C15", "D15", "E15"));
            Assert.Equal(new[] { "0", "100" }, AnnualExport.Cells(book, "GSTR-3B", "B19", "C19"));
        }

        /// <summary>March 2021, before the demo data: every table holds zeros, no message.</summary>
        [Fact]
        public void GSTR3BForAMonthWithoutBillsHoldsZeros()
        {
            string path = Path.Combine(Path.GetTempPath(), "GSTR3B_" + Guid.NewGuid().ToString("N") + ".xlsm");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GSTR3B.xlsm"), path);
            AnnualExport.RecordingMessages(() => new GSTR3BExcelExportUI(path, new UserInputParameters { Period = new Period(AnnualExport.From.AddMonths(-1), AnnualExport.From.AddDays(-1)) }).ShowDialog());
            lock (AnnualExport.Messages) Assert.Empty(AnnualExport.Messages);
            using (FileStream file = File.OpenRead(path))
                Assert.All(AnnualExport.Cells(NPOI.SS.UserModel.WorkbookFactory.Create(file), "GSTR-3B", "B5", "C5", "D5", "E5", "F5", "B7", "B13", "C13", "D13", "B14", "C14", "B15", "C15", "D15", "B19", "C19"), v => Assert.Equal("0", v));
        }
    }
}
