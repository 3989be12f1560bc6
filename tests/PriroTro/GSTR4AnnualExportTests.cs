using System.Collections.Generic;
using NPOI.SS.UserModel;
using PriroTro;
using Xunit;

namespace Tests.PriroTro
{
    [Collection("AnnualExport")]
    public class GSTR4AnnualExportTests
    {
        /// <summary>
        /// 4A lists bills and debit notes of registered suppliers per rate from B7, leaving G to I
        /// (supply type, reverse charge, invoice type) as the template has them; sheet 6 gets the
        /// nil-rated and taxable turnover as text.
        /// </summary>
        [Fact]
        public void GSTR4AnnualForTheDemoYearHoldsB2BAndTurnover()
        {
            IWorkbook book = AnnualExport.Run("GSTR4.xls", (path, p) => new GSTR4AnnualExcelExportUI(path, p));
            Assert.Equal(new[] { "24AAGFS1234K1ZB" }, AnnualExport.Cells(book, "Home", "B7"));
            List<string> rows = AnnualExport.Rows(book, "4A. B2B", 7, 1, 14);
            Assert.Equal(14, rows.Count);
            Assert.Equal("24AAECG9876D1ZE|D0001|21-05-2021|-102.4|24-GUJARAT||||28|-80|0|-11.2|-11.2|0", rows[0]);
            Assert.Equal("24AAECG9876D1ZE|GPD/101|05-04-2021|2787|24-GUJARAT||||12|1450|0|87|87|0", rows[3]);
            Assert.Equal("27AAFCW5432Q1ZO|WMA/555|08-05-2021|913.6|24-GUJARAT||||28|320|89.6|0|0|0", rows[13]);
            Assert.Equal(new[] { "15.00", "1659.15" }, AnnualExport.Cells(book, "6. Inward outward supplies", "E7", "E8"));
        }
    }
}
