/*
 * Declares the GSTR1Excel table and fills it with sales and credit-note figures for a GSTR-1
 * workbook. Most sale queries join line, header and customer through SaleJoin, then keep invoices
 * whose first letter is one of five series letters (SaleSeries). The argument lists follow the ?
 * marks: two dates, then Param3 to Param7. Each query fills only the columns it selects.
 */
using System;
using System.Data;

namespace PriroTro
{
    public partial class DataSetRetail
    {
        public class GSTR1ExcelDataTable : DataTable
        {
            public GSTR1ExcelDataTable() : base("GSTR1Excel")
            {
                // invoice_date is declared as text because the queries return DTOS text.
                AddColumns(this, typeof(string), "customer_gstin customer_name invoice_no invoice_date pos reverse_charge app_tax_rate invoice_type ecom_gstin type tax_code customer_state_code hsn description uqc");
                AddColumns(this, typeof(decimal), "invoice_value gst_rate taxable_amt cess total_qty total_value igst sgst cgst central_taxable state_taxable");
            }
        }
    }
}

namespace PriroTro.DataSetRetailTableAdapters
{
    /// <summary>
    /// Outward supplies for GSTR-1. Sales lines are summed per invoice and rate (B2B) or per place
    /// of supply and rate (B2CS); nil-rated lines (rate 0) are listed apart. Customers with a
    /// blank GSTIN are unregistered. Dates are returned as yyyyMMdd text, as the form parses them.
    /// </summary>
    public partial class GSTR1ExcelTableAdapter : VfpTableAdapter
    {
        /// <summary>
        /// Five placeholders for series letters, bound to Param3 to Param7. Repeating a letter
        /// simply matches that series again.
        /// </summary>
        private const string SaleSeries = " AND (LEFT(fatr0101.inv_no, 1) = ? OR LEFT(fatr0101.inv_no, 1) = ? OR LEFT(fatr0101.inv_no, 1) = ? OR LEFT(fatr0101.inv_no, 1) = ? OR LEFT(fatr0101.inv_no, 1) = ?)";
        /// <summary>
        /// Begins with WHERE, so it must follow a FROM list that names fatr0102, fatr0101 and
        /// fams0401. The date range is inclusive.
        /// </summary>
        private const string SaleJoin = " WHERE fatr0102.inv_no = fatr0101.inv_no AND fatr0101.cus_cd = fams0401.cus_cd AND (fatr0101.inv_dt BETWEEN ? AND ?)";

        public virtual int Fill_GSTR1_B2B(DataSetRetail.GSTR1ExcelDataTable dataTable, DateTime inv_dt, DateTime inv_dt1, string Param3, string Param4, string Param5, string Param6, string Param7)
        {
            // Registered customers only, with rate-0 lines left out. invoice_value is the header's
            // net_amt1 and is part of the grouping, so each invoice and rate gives one row.
            return FillBy(dataTable, @"SELECT TRIM(fams0401.cus_gstin) AS customer_gstin, TRIM(fams0401.cus_nm) AS customer_name, TRIM(fatr0101.inv_no) AS invoice_no, DTOS(fatr0101.inv_dt) AS invoice_date, fatr0101.net_amt1 AS invoice_value, TRIM(fams0401.state_cd + '-' + fams2101.state_nm) AS pos, 'N' AS reverse_charge, '' AS app_tax_rate, 'Regular' AS invoice_type, '' AS ecom_gstin, fatr0102.hc_per AS gst_rate, SUM(fatr0102.tot_sale) AS taxable_amt, 0.00 AS cess
FROM fatr0102, fatr0101, fams0401, fams2101" + SaleJoin + " AND fams0401.state_cd = fams2101.state_cd AND (TRIM(fams0401.cus_gstin) <> '') AND fatr0102.hc_per <> 0" + SaleSeries + @"
GROUP BY customer_gstin, customer_name, invoice_no, invoice_date, invoice_value, pos, gst_rate
ORDER BY invoice_no, gst_rate", inv_dt, inv_dt1, Param3, Param4, Param5, Param6, Param7);
        }

        public virtual int Fill_GSTR1_B2CS(DataSetRetail.GSTR1ExcelDataTable dataTable, DateTime inv_dt, DateTime inv_dt1, string Param3, string Param4, string Param5, string Param6, string Param7)
        {
            // Unregistered customers, totalled per place of supply and rate with no invoice
            // detail.
            return FillBy(dataTable, @"SELECT 'OE' AS type, TRIM(fams0401.state_cd + '-' + fams2101.state_nm) AS pos, '' AS app_tax_rate, fatr0102.hc_per AS gst_rate, SUM(fatr0102.tot_sale) AS taxable_amt, 0.00 AS cess, '' AS ecom_gstin
FROM fatr0102, fatr0101, fams0401, fams2101" + SaleJoin + " AND fams0401.state_cd = fams2101.state_cd AND (TRIM(fams0401.cus_gstin) = '') AND fatr0102.hc_per <> 0" + SaleSeries + @"
GROUP BY pos, gst_rate
ORDER BY pos, gst_rate", inv_dt, inv_dt1, Param3, Param4, Param5, Param6, Param7);
        }

        public virtual int Fill_GSTR1_Nil(DataSetRetail.GSTR1ExcelDataTable dataTable, DateTime inv_dt, DateTime inv_dt1, string Param3, string Param4, string Param5, string Param6, string Param7)
        {
            // Ungrouped, one row per rate-0 line for all customers. GSTIN, state code and tax_code
            // are returned so the caller can sort the lines.
            return FillBy(dataTable, @"SELECT TRIM(fams0401.cus_gstin) AS customer_gstin, fams0401.state_cd AS customer_state_code, fatr0102.hc_per AS gst_rate, fatr0102.tot_sale AS taxable_amt, fatr0101.tax_cd AS tax_code, '' AS ecom_gstin
FROM fatr0102, fatr0101, fams0401" + SaleJoin + " AND fatr0102.hc_per = 0" + SaleSeries, inv_dt, inv_dt1, Param3, Param4, Param5, Param6, Param7);
        }

        /// <summary>
        /// Sales per HSN, rate and customer state. sgst and cgst are half the tax on every row and
        /// igst the whole tax of tax_cd 'C' rows, so the form can rebuild IGST from SGST when it
        /// regroups out-of-state rows.
        /// </summary>
        public virtual int Fill_GSTR1_HSN_GSTWise(DataSetRetail.GSTR1ExcelDataTable dataTable, DateTime inv_dt, DateTime inv_dt1, string Param3, string Param4, string Param5, string Param6, string Param7)
        {
            // Quantity is qty_p plus qty_fre, divided by pack when pack is non-zero and negated
            // for goods_tp 'R'. For example, 20, 4 and pack 10 give 2.4, or -2.4 for 'R'. Half of
            // the tax goes into sgst and cgst on every row. igst holds the whole tax only on 'C'
            // rows.
            return FillBy(dataTable, @"SELECT fams0401.state_cd AS customer_state_code, TRIM(fams0301.hsn_cd) AS hsn, '' AS description, 'PCS-PIECES' AS uqc, ROUND(SUM(IIF(fatr0102.goods_tp='R', IIF(fatr0102.pack<>0, (((fatr0102.qty_p/fatr0102.pack) + (fatr0102.qty_fre/fatr0102.pack)) * -1), ((fatr0102.qty_p+fatr0102.qty_fre) * -1)), IIF(fatr0102.pack<>0, ((fatr0102.qty_p/fatr0102.pack) + (fatr0102.qty_fre/fatr0102.pack)), (fatr0102.qty_p+fatr0102.qty_fre)))), 4) AS total_qty, SUM(fatr0102.tot_sale) AS taxable_amt, SUM(IIF(fatr0101.tax_cd = 'C', fatr0102.tot_sale, 0.00)) AS central_taxable, SUM(IIF(fatr0101.tax_cd <> 'C', fatr0102.tot_sale, 0.00)) AS state_taxable, SUM(IIF(fatr0101.tax_cd = 'C', ROUND(fatr0102.tot_hc, 4), 0.00)) AS igst, SUM(ROUND(fatr0102.tot_hc/2, 4)) AS sgst, SUM(ROUND(fatr0102.tot_hc/2, 4)) AS cgst, 0.00 AS cess, SUM(fatr0102.tot_sale + fatr0102.tot_hc) AS total_value, fatr0102.hc_per AS gst_rate
FROM fatr0102, fams0301, fatr0101, fams0401" + SaleJoin + " AND fatr0102.item_cd = fams0301.item_cd" + SaleSeries + @"
GROUP BY hsn, gst_rate, customer_state_code
ORDER BY hsn", inv_dt, inv_dt1, Param3, Param4, Param5, Param6, Param7);
        }

        /// <summary>
        /// Goods credit notes to customers per HSN and rate, all amounts negated so that they net
        /// against sales when merged.
        /// </summary>
        public virtual int Fill_GSTR1_HSN_CN_Cust_GSTWise(DataSetRetail.GSTR1ExcelDataTable dataTable, DateTime acc_dt, DateTime acc_dt1)
        {
            // 'C' goods notes only, with no customer join or state grouping. Unlike sales, sgst
            // and cgst are filled only on non-'C' rows. For example, taxable 100 with tax 12 gives
            // -100, -6, -6 and a total of -112.
            return FillBy(dataTable, @"SELECT TRIM(fams0301.hsn_cd) AS hsn, '' AS description, 'PCS-PIECES' AS uqc, ROUND(SUM(IIF(fatr1502.goods_tp='R', IIF(fatr1502.pack<>0, (((fatr1502.qty_p/fatr1502.pack) + (fatr1502.qty_fre/fatr1502.pack)) * -1), ((fatr1502.qty_p+fatr1502.qty_fre) * -1)), IIF(fatr1502.pack<>0, ((fatr1502.qty_p/fatr1502.pack) + (fatr1502.qty_fre/fatr1502.pack)), (fatr1502.qty_p+fatr1502.qty_fre)))), 4) AS total_qty, SUM((fatr1502.tot_amt - fatr1502.tot_dis) * -1) AS taxable_amt, SUM((IIF(fatr1501.tax_cd = 'C', fatr1502.tot_amt - fatr1502.tot_dis, 0.00)) * -1) AS central_taxable, SUM((IIF(fatr1501.tax_cd <> 'C', fatr1502.tot_amt - fatr1502.tot_dis, 0.00)) * -1) AS state_taxable, SUM((IIF(fatr1501.tax_cd = 'C', ROUND(fatr1502.tot_tax, 4), 0.00)) * -1) AS igst, SUM((IIF(fatr1501.tax_cd <> 'C', ROUND(fatr1502.tot_tax/2, 4), 0.00)) * -1) AS sgst, SUM((IIF(fatr1501.tax_cd <> 'C', ROUND(fatr1502.tot_tax/2, 4), 0.00)) * -1) AS cgst, 0.00 AS cess, fatr1502.tax_per AS gst_rate, SUM((fatr1502.tot_amt - fatr1502.tot_dis + fatr1502.tot_tax) * -1) AS total_value
FROM fatr1501, fatr1502, fams0301
WHERE fatr1502.item_cd = fams0301.item_cd AND fatr1501.acc_no = fatr1502.acc_no AND (fatr1501.note_tp = 'Goods') AND (LEFT(fatr1501.acc_no, 1) = 'C') AND (fatr1501.acc_dt BETWEEN ? AND ?)
GROUP BY hsn, gst_rate
ORDER BY hsn", acc_dt, acc_dt1);
        }

        /// <summary>
        /// Takes one series letter. It lists every invoice in the range whatever its customer.
        /// </summary>
        public virtual int Fill_SaleInvoiceNoList(DataSetRetail.GSTR1ExcelDataTable dataTable, DateTime inv_dt, DateTime inv_dt1, string Param3)
        {
            return FillBy(dataTable, @"SELECT TRIM(fatr0101.inv_no) AS invoice_no FROM fatr0101
WHERE (fatr0101.inv_dt BETWEEN ? AND ?) AND LEFT(fatr0101.inv_no, 1) = ?
ORDER BY invoice_no", inv_dt, inv_dt1, Param3);
        }
    }
}
