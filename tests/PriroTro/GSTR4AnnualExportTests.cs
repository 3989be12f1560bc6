using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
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

        /// <summary>Runs a JSON export form for the demo year and returns the file it wrote.</summary>
        private static JObject Json(Func<string, UserInputParameters, Form> exportForm)
        {
            string path = Path.Combine(Path.GetTempPath(), "PriroTro_" + Guid.NewGuid().ToString("N") + ".json");
            UserInputParameters period = new UserInputParameters { Period = new Period(AnnualExport.From, AnnualExport.To) };
            AnnualExport.RecordingMessages(() => exportForm(path, period).ShowDialog());
            lock (AnnualExport.Messages) Assert.Equal(new[] { "|GSTR-4 JSON File Exported successfully!" }, AnnualExport.Messages);
            return JObject.Parse(File.ReadAllText(path));
        }

        /// <summary>Each item of a bill or note as num|txval|iamt|camt|samt.</summary>
        private static string[] Items(JObject json, string path)
        {
            return json.SelectToken(path)["itms"].Select(i => i["num"] + "|" + (decimal)i["itm_det"]["txval"] + "|" + (decimal)i["itm_det"]["iamt"] + "|" + (decimal)i["itm_det"]["camt"] + "|" + (decimal)i["itm_det"]["samt"]).ToArray();
        }

        /// <summary>
        /// WMA/555 comes from a supplier in Maharashtra, so its items carry integrated tax though
        /// the place of supply is the firm's Gujarat.
        /// </summary>
        [Fact]
        public void GSTR4AnnualJsonTaxesInterStatePurchasesAsIntegrated()
        {
            JObject json = Json((path, p) => new GSTR4AnnualExcelExportUI("JSON", path, p));
            Assert.Equal("24", (string)json.SelectToken("b2b[?(@.ctin=='27AAFCW5432Q1ZO')].inv[?(@.inum=='WMA/555')].pos"));
            Assert.Equal(new[] { "1|450|54|0|0", "2|320|89.6|0|0" }, Items(json, "b2b[?(@.ctin=='27AAFCW5432Q1ZO')].inv[?(@.inum=='WMA/555')]"));
        }

        /// <summary>
        /// The GSTR-4 JSON of a period: inter-state bills and debit notes carry integrated tax, and
        /// a second debit note D0003 against GPD/101, at two rates, keeps its own items, numbered.
        /// </summary>
        [Fact]
        public void GSTR4JsonTaxesBillsAndDebitNotesEachWithItsOwnItems()
        {
            DemoRows.Execute("INSERT INTO fatr1501 (acc_no, acc_dt, acc_tp, note_tp, acc_cd, inv_no, inv_dt, reason, net_amt) VALUES ('D0003', $1, 'SUPP', 'Goods', '0001', 'GPD/101', $2, '01-Sales Return', 40.40)", new DateTime(2021, 7, 10), new DateTime(2021, 4, 5));
            DemoRows.Execute("INSERT INTO fatr1502 (acc_no, item_cd, goods_tp, tot_amt, tot_tax, tax_per) VALUES ('D0003', 'I0001', 'R', 15, 1.80, 12), ('D0003', 'I0003', 'R', 20, 3.60, 18)");
            try
            {
                JObject json = Json((path, p) => new GSTR4ExcelExportUI("JSON", path, p));
                Assert.Equal(new[] { "1|450|54|0|0", "2|320|89.6|0|0" }, Items(json, "b2b[?(@.ctin=='27AAFCW5432Q1ZO')].inv[?(@.inum=='WMA/555')]"));
                Assert.Equal(new[] { "1|45|5.4|0|0" }, Items(json, "cdnr[?(@.ctin=='27AAFCW5432Q1ZO')].nt[?(@.nt_num=='D0002')]"));
                Assert.Equal(new[] { "1|80|0|11.2|11.2" }, Items(json, "cdnr[?(@.ctin=='24AAECG9876D1ZE')].nt[?(@.nt_num=='D0001')]"));
                Assert.Equal(new[] { "1|15|0|0.9|0.9", "2|20|0|1.8|1.8" }, Items(json, "cdnr[?(@.ctin=='24AAECG9876D1ZE')].nt[?(@.nt_num=='D0003')]"));
            }
            finally
            {
                DemoRows.Execute("DELETE FROM fatr1502 WHERE acc_no = 'D0003'");
                DemoRows.Execute("DELETE FROM fatr1501 WHERE acc_no = 'D0003'");
            }
        }
    }
}
