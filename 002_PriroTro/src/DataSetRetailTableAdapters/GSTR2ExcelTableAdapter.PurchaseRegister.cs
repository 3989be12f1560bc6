using System;

namespace PriroTro.DataSetRetailTableAdapters
{
    public partial class GSTR2ExcelTableAdapter
    {
        /// <summary>
        /// The purchase register: every purchase bill of the period and series, one row per bill and
        /// rate (returned lines negative), with the columns named as in PurchaseReportColumnNames.
        /// </summary>
        public virtual int Fill_PurchaseRegister(DataSetRetail.GSTR2ExcelDataTable dataTable, DateTime recd_dt, DateTime recd_dt1, string Param3, string Param4)
        {
            return FillBy(dataTable, @"SELECT fatr0401.bill_dt AS bill_date, TRIM(fatr0401.bill_no) AS bill_no, TRIM(fams0601.sup_nm) AS supplier_name, TRIM(fams0601.sup_gstin) AS supplier_gstin, SUM(IIF(fatr0402.goods_tp = 'R', -1, 1) * (fatr0402.tot_amt - fatr0402.tot_dis)) AS taxable_amt, fatr0402.psc_per AS gst_rate, SUM(IIF(fatr0401.tax_cd = 'C', IIF(fatr0402.goods_tp = 'R', -1, 1) * fatr0402.tot_tax, 0.00)) AS igst_amt, SUM(IIF(fatr0401.tax_cd <> 'C', IIF(fatr0402.goods_tp = 'R', -1, 1) * ROUND(fatr0402.tot_tax / 2, 2), 0.00)) AS cgst_amt, SUM(IIF(fatr0401.tax_cd <> 'C', IIF(fatr0402.goods_tp = 'R', -1, 1) * ROUND(fatr0402.tot_tax / 2, 2), 0.00)) AS sgst_amt, SUM(IIF(fatr0402.goods_tp = 'R', -1, 1) * (fatr0402.tot_amt - fatr0402.tot_dis + fatr0402.tot_tax)) AS net_amt
FROM fatr0402, fatr0401, fams0601" + PurchaseWhere + @" AND fatr0401.sup_cd = fams0601.sup_cd
GROUP BY bill_date, bill_no, supplier_name, supplier_gstin, gst_rate
ORDER BY bill_date, bill_no, gst_rate", recd_dt, recd_dt1, Param3, Param4);
        }
    }
}
