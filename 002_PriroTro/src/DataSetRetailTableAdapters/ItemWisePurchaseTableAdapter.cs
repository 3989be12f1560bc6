/*
 * Declares the ItemWisePurchase table and an adapter that lists purchase lines item by item. It
 * reuses PurchaseFrom, so it binds the same four parameters and includes only registered
 * suppliers.
 */
using System;
using System.Data;

namespace PriroTro
{
    public partial class DataSetRetail
    {
        public class ItemWisePurchaseDataTable : DataTable
        {
            public ItemWisePurchaseDataTable() : base("ItemWisePurchase")
            {
                AddColumns(this, typeof(string), "tax_code purch_invoice_no item_code");
                AddColumns(this, typeof(decimal), "gst_rate taxable_amt tax1_amt tax2_amt");
            }
        }
    }
}

namespace PriroTro.DataSetRetailTableAdapters
{
    /// <summary>
    /// Purchase lines of the two purchase series from registered suppliers, returns negative.
    /// tax1_amt is the whole tax for tax_cd 'C' (integrated) and the central half otherwise.
    /// </summary>
    public partial class ItemWisePurchaseTableAdapter : VfpTableAdapter
    {
        public virtual int FillByPeriod(DataSetRetail.ItemWisePurchaseDataTable dataTable, DateTime recd_dt, DateTime recd_dt1, string Param3, string Param4)
        {
            // There is no GROUP BY, so each purchase line is its own row, signed by goods_tp: a
            // returned line with 200 taxable and 24 tax under a code other than 'C' gives -200,
            // -12, -12. Rows are ordered by bill number and then item, with no supplier in the
            // key.
            return FillBy(dataTable, @"SELECT fatr0401.tax_cd AS tax_code, fatr0401.bill_no AS purch_invoice_no, fatr0402.item_cd AS item_code, fatr0402.psc_per AS gst_rate, IIF(fatr0402.goods_tp = 'R', -1, 1) * (fatr0402.tot_amt - fatr0402.tot_dis) AS taxable_amt, IIF(fatr0402.goods_tp = 'R', -1, 1) * IIF(fatr0401.tax_cd = 'C', fatr0402.tot_tax, ROUND(fatr0402.tot_tax / 2, 2)) AS tax1_amt, IIF(fatr0402.goods_tp = 'R', -1, 1) * IIF(fatr0401.tax_cd = 'C', 0.00, ROUND(fatr0402.tot_tax / 2, 2)) AS tax2_amt" + GSTR4_PurchaseTableAdapter.PurchaseFrom + @"
ORDER BY purch_invoice_no, item_code", recd_dt, recd_dt1, Param3, Param4);
        }
    }
}
