/*
 * Two HSN-wise summaries for the same GSTR2Excel table, each grouped by HSN and rate and ordered
 * that way. The first method reads purchase receipts with the same period and series filter as
 * PurchaseWhere, and joins the item master for the HSN code. The second reads debit notes by note
 * date, with no series filter. Both fill the same column names, so a caller can add the second
 * result's rows to the first result's to get net inward quantities and values per HSN and rate.
 */
using System;

namespace PriroTro.DataSetRetailTableAdapters
{
    /// <summary>
    /// Inward HSN summaries for GSTR-9 table 18, per HSN and rate: purchase receipts of the two
    /// purchase series (returned lines negative), and the debit notes to registered suppliers
    /// (negative, to net against the purchases).
    /// </summary>
    public partial class GSTR2ExcelTableAdapter
    {
        public virtual int Fill_GSTR2_HSN_GSTWise(DataSetRetail.GSTR2ExcelDataTable dataTable, DateTime recd_dt, DateTime recd_dt1, string Param3, string Param4)
        {
            // The WHERE clause repeats PurchaseWhere's conditions with the item join placed among
            // them, so the four arguments bind to its ? markers in the same order: from, to,
            // series, series. Quantity is converted to packs when pack is non-zero: qty_p 10 plus
            // qty_fre 2 at pack 6 gives 2, and at pack 0 it gives 12. The result is rounded to
            // four places after summing. The split into central_taxable and state_taxable uses the
            // same sign as taxable_amt, so for each group the two columns together equal
            // taxable_amt.
            return FillBy(dataTable, @"SELECT TRIM(fams0301.hsn_cd) AS hsn, '' AS description, 'PCS-PIECES' AS uqc, ROUND(SUM(IIF(fatr0402.goods_tp = 'R', -1, 1) * IIF(fatr0402.pack <> 0, (fatr0402.qty_p + fatr0402.qty_fre) / fatr0402.pack, fatr0402.qty_p + fatr0402.qty_fre)), 4) AS total_qty, fatr0402.psc_per AS gst_rate, SUM(IIF(fatr0401.tax_cd = 'C', IIF(fatr0402.goods_tp = 'R', -1, 1) * (fatr0402.tot_amt - fatr0402.tot_dis), 0.00)) AS central_taxable, SUM(IIF(fatr0401.tax_cd <> 'C', IIF(fatr0402.goods_tp = 'R', -1, 1) * (fatr0402.tot_amt - fatr0402.tot_dis), 0.00)) AS state_taxable, " + GSTR4_PurchaseTableAdapter.PurchaseTaxes + @"
FROM fatr0402, fatr0401, fams0301
WHERE fatr0402.trn_id = fatr0401.trn_id AND fatr0402.rec_no = fatr0401.rec_no AND fatr0402.item_cd = fams0301.item_cd AND fatr0401.trn_id = '07' AND (fatr0401.recd_dt BETWEEN ? AND ?) AND (LEFT(fatr0401.rec_no, 1) = ? OR LEFT(fatr0401.rec_no, 1) = ?)
GROUP BY hsn, description, uqc, gst_rate
ORDER BY hsn, gst_rate", recd_dt, recd_dt1, Param3, Param4);
        }

        public virtual int Fill_GSTR2_HSN_DN_Supp_GSTWise(DataSetRetail.GSTR2ExcelDataTable dataTable, DateTime acc_dt, DateTime acc_dt1)
        {
            // Every amount and quantity is multiplied by -1 per line, and goods_tp is not
            // consulted, so a note line counts negative whatever its goods type. Only notes whose
            // number starts with 'D' and whose supplier has a non-blank GSTIN are included. The
            // two ? markers take acc_dt and acc_dt1 in that order. Unlike the purchase query, this
            // one also selects taxable_amt, igst, cgst, sgst and cess explicitly.
            return FillBy(dataTable, @"SELECT TRIM(fams0301.hsn_cd) AS hsn, '' AS description, 'PCS-PIECES' AS uqc, ROUND(SUM(IIF(fatr1502.pack <> 0, (fatr1502.qty_p + fatr1502.qty_fre) / fatr1502.pack, fatr1502.qty_p + fatr1502.qty_fre) * -1), 4) AS total_qty, fatr1502.tax_per AS gst_rate, SUM(IIF(fatr1501.tax_cd = 'C', fatr1502.tot_amt - fatr1502.tot_dis, 0.00) * -1) AS central_taxable, SUM(IIF(fatr1501.tax_cd <> 'C', fatr1502.tot_amt - fatr1502.tot_dis, 0.00) * -1) AS state_taxable, SUM((fatr1502.tot_amt - fatr1502.tot_dis) * -1) AS taxable_amt, SUM(IIF(fatr1501.tax_cd = 'C', fatr1502.tot_tax, 0.00) * -1) AS igst, SUM(IIF(fatr1501.tax_cd <> 'C', ROUND(fatr1502.tot_tax / 2, 2), 0.00) * -1) AS cgst, SUM(IIF(fatr1501.tax_cd <> 'C', ROUND(fatr1502.tot_tax / 2, 2), 0.00) * -1) AS sgst, 0.00 AS cess
FROM fatr1501, fatr1502, fams0601, fams0301
WHERE fatr1501.acc_no = fatr1502.acc_no AND fatr1501.acc_cd = fams0601.sup_cd AND fatr1502.item_cd = fams0301.item_cd AND LEFT(fatr1501.acc_no, 1) = 'D' AND (TRIM(fams0601.sup_gstin) <> '') AND (fatr1501.acc_dt BETWEEN ? AND ?)
GROUP BY hsn, description, uqc, gst_rate
ORDER BY hsn, gst_rate", acc_dt, acc_dt1);
        }
    }
}
