/*
 * Runs the purchase register export through AnnualExport with its template and a factory for
 * Purchase_Register_ExportUI, then compares the sheet rows, joined with "|", to the demo
 * purchases.
 */
using PriroTro;
using Xunit;

namespace Tests.PriroTro
{
    /// <summary>
    /// The shared collection keeps this test from running in parallel with the other annual export
    /// tests.
    /// </summary>
    [Collection("AnnualExport")]
    public class PurchaseRegisterExportTests
    {
        /// <summary>
        /// The six demo bills of firm 001, one row per bill and rate: WMA/555 from Maharashtra in
        /// IGST, LS/12 from an unregistered supplier, GPD/101 with a 0% line, GPD/230 with a returned
        /// 18% line (negative).
        /// </summary>
        [Fact]
        public void RegisterListsEachDemoBillPerRate()
        {
            // AnnualExport.Run calls the factory with a path and an input to build the export
            // form.
            var book = AnnualExport.Run("PURCHASE_REGISTER.xlsx", (path, input) => new Purchase_Register_ExportUI(path, input));
            // A worked example: the GPD/101 12% row has taxable 1450 with CGST and SGST of 87
            // each, so net is 1450 + 87 + 87 = 1624. The out-of-state WMA/555 rows carry only
            // IGST, for example 54 on 450.
            Assert.Equal(new[] { "bill_date|bill_no|supplier_name|supplier_gstin|taxable_amt|gst_rate|igst_amt|cgst_amt|sgst_amt|net_amt",
                "05-Apr-2021|GPD/101|GUJARAT PHARMA DISTRIBUTORS|24AAECG9876D1ZE|100|0|0|0|0|100",
                "05-Apr-2021|GPD/101|GUJARAT PHARMA DISTRIBUTORS|24AAECG9876D1ZE|300|5|0|7.5|7.5|315",
                "05-Apr-2021|GPD/101|GUJARAT PHARMA DISTRIBUTORS|24AAECG9876D1ZE|1450|12|0|87|87|1624",
                "05-Apr-2021|GPD/101|GUJARAT PHARMA DISTRIBUTORS|24AAECG9876D1ZE|200|18|0|18|18|236",
                "05-Apr-2021|GPD/101|GUJARAT PHARMA DISTRIBUTORS|24AAECG9876D1ZE|400|28|0|56|56|512",
                "29-Apr-2021|GPD/188|GUJARAT PHARMA DISTRIBUTORS|24AAECG9876D1ZE|294|12|0|17.64|17.64|329.28",
                "29-Apr-2021|GPD/188|GUJARAT PHARMA DISTRIBUTORS|24AAECG9876D1ZE|200|18|0|18|18|236",
                "08-May-2021|WMA/555|WESTERN MEDI AGENCIES|27AAFCW5432Q1ZO|450|12|54|0|0|504",
                "08-May-2021|WMA/555|WESTERN MEDI AGENCIES|27AAFCW5432Q1ZO|320|28|89.6|0|0|409.6",
                "18-May-2021|LS/12|LOCAL SURGICALS||150|5|0|3.75|3.75|157.5",
                "22-May-2021|GPD/230|GUJARAT PHARMA DISTRIBUTORS|24AAECG9876D1ZE|240|12|0|14.4|14.4|268.8",
                "22-May-2021|GPD/230|GUJARAT PHARMA DISTRIBUTORS|24AAECG9876D1ZE|-40|18|0|-3.6|-3.6|-47.2",
                "08-Jun-2021|GPD/301|GUJARAT PHARMA DISTRIBUTORS|24AAECG9876D1ZE|150|12|0|9|9|168" },
                AnnualExport.Rows(book, "Purchase Register", 2, 0, 10));
        }
    }
}
