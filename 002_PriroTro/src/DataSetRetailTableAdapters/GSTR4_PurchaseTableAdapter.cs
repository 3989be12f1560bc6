/*
 * Declares the GSTR4_Purchase table and the adapter for bills from registered suppliers. The
 * adapter also holds two internal SQL fragments, PurchaseFrom and PurchaseTaxes, which the GSTR-2,
 * GSTR-4 annual, GSTR-9 and item-wise purchase adapters also build their queries from. A change to
 * either fragment therefore changes all of those reports. Both public fills here run the identical
 * B2B command with the same four parameters.
 */
using System;
using System.Data;

namespace PriroTro
{
    public partial class DataSetRetail
    {
        public class GSTR4_PurchaseDataTable : DataTable
        {
            public GSTR4_PurchaseDataTable() : base("GSTR4_Purchase")
            {
                AddColumns(this, typeof(string), "supplier_gstin purch_invoice_no");
                AddColumns(this, typeof(DateTime), "purch_invoice_date");
                AddColumns(this, typeof(decimal), "purch_invoice_value");
                AddColumns(this, typeof(string), "pos reverse_charge invoice_type");
                AddColumns(this, typeof(decimal), "gst_rate taxable_amt igst cgst sgst cess");
            }
        }
    }
}

namespace PriroTro.DataSetRetailTableAdapters
{
    /// <summary>
    /// Purchase receipts (trn_id '07') from registered suppliers in the period by receipt date, for
    /// the two purchase series (first character of the receipt number), one row per bill and rate.
    /// Returned lines (goods_tp 'R') count negative; tax_cd 'C' puts the whole tax in igst, other
    /// codes split it into cgst and sgst halves.
    /// </summary>
    public partial class GSTR4_PurchaseTableAdapter : VfpTableAdapter
    {
        /// <summary>
        /// Begins with a line break and the FROM keyword, so it must follow a SELECT list. Further
        /// conditions can then be appended with " AND". TRIM makes a GSTIN of only spaces count as
        /// blank, which excludes that supplier. Parameters, in order: recd_dt, recd_dt1, series,
        /// series.
        /// </summary>
        internal const string PurchaseFrom = @"
FROM fatr0402, fatr0401, fams0601
WHERE fatr0402.trn_id = fatr0401.trn_id AND fatr0402.rec_no = fatr0401.rec_no AND fatr0401.trn_id = '07' AND fatr0401.sup_cd = fams0601.sup_cd AND (TRIM(fams0601.sup_gstin) <> '') AND (fatr0401.recd_dt BETWEEN ? AND ?) AND (LEFT(fatr0401.rec_no, 1) = ? OR LEFT(fatr0401.rec_no, 1) = ?)";
        /// <summary>
        /// The sign and the cgst/sgst halving are applied per line before summing. For example, a
        /// returned line with tot_amt 100, tot_dis 10 and tot_tax 16.20 under a code other than 'C'
        /// adds -90 taxable, 0 igst, -8.10 cgst and -8.10 sgst. cess is always the constant 0.00.
        /// </summary>
        internal const string PurchaseTaxes = "SUM(IIF(fatr0402.goods_tp = 'R', -1, 1) * (fatr0402.tot_amt - fatr0402.tot_dis)) AS taxable_amt, SUM(IIF(fatr0401.tax_cd = 'C', IIF(fatr0402.goods_tp = 'R', -1, 1) * fatr0402.tot_tax, 0.00)) AS igst, SUM(IIF(fatr0401.tax_cd <> 'C', IIF(fatr0402.goods_tp = 'R', -1, 1) * ROUND(fatr0402.tot_tax / 2, 2), 0.00)) AS cgst, SUM(IIF(fatr0401.tax_cd <> 'C', IIF(fatr0402.goods_tp = 'R', -1, 1) * ROUND(fatr0402.tot_tax / 2, 2), 0.00)) AS sgst, 0.00 AS cess";
        /// <summary>
        /// The SELECT list has no pos alias, so this query never sets the pos column. Grouping by
        /// the header's invoice value keeps it as a per-bill field on each rate row.
        /// </summary>
        private const string B2B = "SELECT TRIM(fams0601.sup_gstin) AS supplier_gstin, fatr0401.bill_no AS purch_invoice_no, fatr0401.bill_dt AS purch_invoice_date, fatr0401.net_amt AS purch_invoice_value, 'N' AS reverse_charge, 'Regular' AS invoice_type, fatr0402.psc_per AS gst_rate, " + PurchaseTaxes + PurchaseFrom + @"
GROUP BY supplier_gstin, purch_invoice_no, purch_invoice_date, purch_invoice_value, gst_rate
ORDER BY purch_invoice_date, purch_invoice_no, gst_rate";

        public virtual int Fill_B2B_ExcelOfflineTool(DataSetRetail.GSTR4_PurchaseDataTable dataTable, DateTime recd_dt, DateTime recd_dt1, string Param3, string Param4)
        {
            return FillBy(dataTable, B2B, recd_dt, recd_dt1, Param3, Param4);
        }

        public virtual int Fill_GSTR9A_Purchase_B2B(DataSetRetail.GSTR4_PurchaseDataTable dataTable, DateTime recd_dt, DateTime recd_dt1, string Param3, string Param4)
        {
            return FillBy(dataTable, B2B, recd_dt, recd_dt1, Param3, Param4);
        }
    }
}
