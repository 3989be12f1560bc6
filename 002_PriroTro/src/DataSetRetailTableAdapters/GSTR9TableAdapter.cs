/*
 * Declares the GSTR9 totals table and an adapter whose methods each build a command from shared
 * fragments. They pass it to GetBy, which appends ByRate and returns a newly filled table. Sale
 * fragments bind seven parameters (dates, then five series). Purchase fragments bind four (dates,
 * then two series). Note queries bind only the two note dates. The three 6B methods split
 * purchases by item through a subquery opened by ItemOf, and GSTR9C_12 takes the same purchases
 * unsplit.
 */
using System;
using System.Data;

namespace PriroTro
{
    public partial class DataSetRetail
    {
        public class GSTR9DataTable : DataTable
        {
            public GSTR9DataTable() : base("GSTR9")
            {
                AddColumns(this, typeof(decimal), "taxable_amt igst cgst sgst gst_rate");
            }
        }
    }
}

namespace PriroTro.DataSetRetailTableAdapters
{
    /// <summary>
    /// Annual-return totals per rate. Sales (4A unregistered and 4B registered buyers, taxed lines
    /// only; 9C_9 all) take the five sale series, 4I is the credit notes issued to registered
    /// buyers. Input credit (6B, 9C_12) is purchases from registered suppliers as in
    /// GSTR4_Purchase, split by item: gstitem_cd 'C' capital goods (6B_C), HSN chapter 99
    /// services (6B_E), the rest inputs (6B_T). tax_cd 'C' is integrated tax, others halves.
    /// </summary>
    public partial class GSTR9TableAdapter : VfpTableAdapter
    {
        /// <summary>
        /// Joins the customer master only so that callers can filter on cus_gstin. 9C_9 uses this
        /// text alone, so it includes nil-rated lines and buyers both with and without a GSTIN.
        /// Halving works as in the purchase fragment: tot_hc 18.00 gives 9.00 cgst and 9.00 sgst.
        /// </summary>
        private const string Sale = @"SELECT fatr0102.hc_per AS gst_rate, SUM(fatr0102.tot_sale) AS taxable_amt, SUM(IIF(fatr0101.tax_cd = 'C', fatr0102.tot_hc, 0.00)) AS igst, SUM(IIF(fatr0101.tax_cd <> 'C', ROUND(fatr0102.tot_hc / 2, 2), 0.00)) AS cgst, SUM(IIF(fatr0101.tax_cd <> 'C', ROUND(fatr0102.tot_hc / 2, 2), 0.00)) AS sgst
FROM fatr0102, fatr0101, fams0401
WHERE fatr0102.inv_no = fatr0101.inv_no AND fatr0101.cus_cd = fams0401.cus_cd AND (fatr0101.inv_dt BETWEEN ? AND ?) AND (LEFT(fatr0101.inv_no, 1) = ? OR LEFT(fatr0101.inv_no, 1) = ? OR LEFT(fatr0101.inv_no, 1) = ? OR LEFT(fatr0101.inv_no, 1) = ? OR LEFT(fatr0101.inv_no, 1) = ?)";
        private const string Purchase = "SELECT fatr0402.psc_per AS gst_rate, " + GSTR4_PurchaseTableAdapter.PurchaseTaxes + GSTR4_PurchaseTableAdapter.PurchaseFrom;
        /// <summary>
        /// Opens a parenthesis that the caller must close. Each 6B caller's condition string ends
        /// with ')' for this reason; leaving it out would make the SQL invalid.
        /// </summary>
        private const string ItemOf = " AND fatr0402.item_cd IN (SELECT fams0301.item_cd FROM fams0301 WHERE ";
        /// <summary>
        /// No sign is applied, so note amounts stay positive here, unlike the negated debit-note
        /// queries elsewhere.
        /// </summary>
        internal const string NoteTaxes = "SUM(fatr1502.tot_amt - fatr1502.tot_dis) AS taxable_amt, SUM(IIF(fatr1501.tax_cd = 'C', fatr1502.tot_tax, 0.00)) AS igst, SUM(IIF(fatr1501.tax_cd <> 'C', ROUND(fatr1502.tot_tax / 2, 2), 0.00)) AS cgst, SUM(IIF(fatr1501.tax_cd <> 'C', ROUND(fatr1502.tot_tax / 2, 2), 0.00)) AS sgst";
        private const string ByRate = " GROUP BY gst_rate ORDER BY gst_rate";

        /// <summary>
        /// ByRate supplies the GROUP BY and ORDER BY, so the command text passed in must not
        /// contain its own. The row count returned by FillBy is discarded. A new table is created
        /// for each call, so results of earlier calls are never mixed in.
        /// </summary>
        private DataSetRetail.GSTR9DataTable GetBy(string commandText, params object[] values)
        {
            DataSetRetail.GSTR9DataTable dataTable = new DataSetRetail.GSTR9DataTable();
            FillBy(dataTable, commandText + ByRate, values);
            return dataTable;
        }

        public virtual DataSetRetail.GSTR9DataTable GetData_GSTR9_4A(DateTime inv_dt, DateTime inv_dt1, string Param3, string Param4, string Param5, string Param6, string Param7)
        {
            // 4A and 4B differ only in whether the trimmed customer GSTIN is blank. Both exclude
            // lines with hc_per 0.
            return GetBy(Sale + " AND (TRIM(fams0401.cus_gstin) = '') AND fatr0102.hc_per <> 0", inv_dt, inv_dt1, Param3, Param4, Param5, Param6, Param7);
        }

        public virtual DataSetRetail.GSTR9DataTable GetData_GSTR9_4B(DateTime inv_dt, DateTime inv_dt1, string Param3, string Param4, string Param5, string Param6, string Param7)
        {
            return GetBy(Sale + " AND (TRIM(fams0401.cus_gstin) <> '') AND fatr0102.hc_per <> 0", inv_dt, inv_dt1, Param3, Param4, Param5, Param6, Param7);
        }

        public virtual DataSetRetail.GSTR9DataTable GetData_GSTR9_4I(DateTime acc_dt, DateTime acc_dt1)
        {
            // Credit notes are notes whose number starts with 'C', issued to customers with a
            // GSTIN. The two ? markers take acc_dt and acc_dt1, with no series filter.
            return GetBy("SELECT fatr1502.tax_per AS gst_rate, " + NoteTaxes + @"
FROM fatr1501, fatr1502, fams0401
WHERE fatr1501.acc_no = fatr1502.acc_no AND fatr1501.acc_cd = fams0401.cus_cd AND LEFT(fatr1501.acc_no, 1) = 'C' AND (TRIM(fams0401.cus_gstin) <> '') AND (fatr1501.acc_dt BETWEEN ? AND ?)", acc_dt, acc_dt1);
        }

        public virtual DataSetRetail.GSTR9DataTable GetData_GSTR9_6B_T(DateTime recd_dt, DateTime recd_dt1, string Param3, string Param4)
        {
            // Items with gstitem_cd 'C' go to 6B_C whatever their HSN. The remaining items are
            // split on whether the first two HSN characters are '99': those go to 6B_E, the rest
            // here to 6B_T.
            return GetBy(Purchase + ItemOf + "fams0301.gstitem_cd <> 'C' AND LEFT(fams0301.hsn_cd, 2) <> '99')", recd_dt, recd_dt1, Param3, Param4);
        }

        public virtual DataSetRetail.GSTR9DataTable GetData_GSTR9_6B_C(DateTime recd_dt, DateTime recd_dt1, string Param3, string Param4)
        {
            return GetBy(Purchase + ItemOf + "fams0301.gstitem_cd = 'C')", recd_dt, recd_dt1, Param3, Param4);
        }

        public virtual DataSetRetail.GSTR9DataTable GetData_GSTR9_6B_E(DateTime recd_dt, DateTime recd_dt1, string Param3, string Param4)
        {
            return GetBy(Purchase + ItemOf + "fams0301.gstitem_cd <> 'C' AND LEFT(fams0301.hsn_cd, 2) = '99')", recd_dt, recd_dt1, Param3, Param4);
        }

        public virtual DataSetRetail.GSTR9DataTable GetData_GSTR9C_9(DateTime inv_dt, DateTime inv_dt1, string Param3, string Param4, string Param5, string Param6, string Param7)
        {
            // Adds no filter to Sale, so it includes every customer and every rate, zero included.
            return GetBy(Sale, inv_dt, inv_dt1, Param3, Param4, Param5, Param6, Param7);
        }

        public virtual DataSetRetail.GSTR9DataTable GetData_GSTR9C_12(DateTime recd_dt, DateTime recd_dt1, string Param3, string Param4)
        {
            // Takes every item, combining what the three 6B methods report separately.
            return GetBy(Purchase, recd_dt, recd_dt1, Param3, Param4);
        }
    }
}
