/*
 * Declares the GSTWiseSaleInvoices table and an adapter that lists sales per invoice and rate for
 * a date range and five sale series. The single fill binds seven parameters in order: from date,
 * to date, then the five series characters compared with the invoice number's first character. The
 * customer is joined to report its GSTIN.
 */
using System;
using System.Data;

namespace PriroTro
{
    public partial class DataSetRetail
    {
        public class GSTWiseSaleInvoicesDataTable : DataTable
        {
            public GSTWiseSaleInvoicesDataTable() : base("GSTWiseSaleInvoices")
            {
                AddColumns(this, typeof(string), "tax_code invoice_no");
                AddColumns(this, typeof(DateTime), "invoice_date");
                AddColumns(this, typeof(string), "customer_gstin");
                AddColumns(this, typeof(decimal), "gst_rate taxable_amount tax1_amt tax2_amt");
            }
        }
    }
}

namespace PriroTro.DataSetRetailTableAdapters
{
    /// <summary>
    /// Sales of the five sale series per invoice and rate. tax1_amt is the whole tax for tax_cd
    /// 'C' (integrated) and the central half otherwise; tax2_amt the state half.
    /// </summary>
    public partial class GSTWiseSaleInvoicesTableAdapter : VfpTableAdapter
    {
        public virtual int FillByPeriod(DataSetRetail.GSTWiseSaleInvoicesDataTable dataTable, DateTime inv_dt, DateTime inv_dt1, string Param3, string Param4, string Param5, string Param6, string Param7)
        {
            // The invoice's tax_code and the customer GSTIN come from the header and the customer
            // master, so grouping on them still yields one row per invoice and rate. The tax split
            // is made per line: tot_hc 36 under 'C' gives tax1 36 and tax2 0, otherwise 18 and 18.
            // Rows are ordered by date and invoice only, so the rate order within an invoice is
            // not set by this query.
            return FillBy(dataTable, @"SELECT fatr0101.tax_cd AS tax_code, fatr0101.inv_no AS invoice_no, fatr0101.inv_dt AS invoice_date, TRIM(fams0401.cus_gstin) AS customer_gstin, fatr0102.hc_per AS gst_rate, SUM(fatr0102.tot_sale) AS taxable_amount, SUM(IIF(fatr0101.tax_cd = 'C', fatr0102.tot_hc, ROUND(fatr0102.tot_hc / 2, 2))) AS tax1_amt, SUM(IIF(fatr0101.tax_cd = 'C', 0.00, ROUND(fatr0102.tot_hc / 2, 2))) AS tax2_amt
FROM fatr0102, fatr0101, fams0401
WHERE fatr0102.inv_no = fatr0101.inv_no AND fatr0101.cus_cd = fams0401.cus_cd AND (fatr0101.inv_dt BETWEEN ? AND ?) AND (LEFT(fatr0101.inv_no, 1) = ? OR LEFT(fatr0101.inv_no, 1) = ? OR LEFT(fatr0101.inv_no, 1) = ? OR LEFT(fatr0101.inv_no, 1) = ? OR LEFT(fatr0101.inv_no, 1) = ?)
GROUP BY tax_code, invoice_no, invoice_date, customer_gstin, gst_rate
ORDER BY invoice_date, invoice_no", inv_dt, inv_dt1, Param3, Param4, Param5, Param6, Param7);
        }
    }
}
