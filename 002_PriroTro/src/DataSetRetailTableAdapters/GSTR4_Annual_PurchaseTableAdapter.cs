using System;
using System.Data;

namespace PriroTro
{
    public partial class DataSetRetail
    {
        /// <summary>
        /// The column order is the "4A. B2B" sheet's, from column B. POS and supply_type are set by
        /// the caller.
        /// </summary>
        public class GSTR4_Annual_PurchaseDataTable : DataTable
        {
            public GSTR4_Annual_PurchaseDataTable() : base("GSTR4_Annual_Purchase")
            {
                AddColumns(this, typeof(string), "supplier_gstin purch_invoice_no invoice_date");
                AddColumns(this, typeof(decimal), "purch_invoice_value");
                AddColumns(this, typeof(string), "POS supply_type reverse_charge invoice_type");
                AddColumns(this, typeof(decimal), "gst_rate taxable_amt igst cgst sgst cess");
            }
        }
    }
}

namespace PriroTro.DataSetRetailTableAdapters
{
    /// <summary>
    /// Bills from registered suppliers (as GSTR4_Purchase) and, with the second date pair, the debit
    /// notes issued to them (note numbers starting with 'D', amounts negative), one row per
    /// document and rate. Dates are dd-MM-yyyy text.
    /// </summary>
    public partial class GSTR4_Annual_PurchaseTableAdapter : VfpTableAdapter
    {
        public virtual int Fill_B2B_Inc_DebitNote(DataSetRetail.GSTR4_Annual_PurchaseDataTable dataTable, DateTime recd_dt, DateTime recd_dt1, string Param3, string Param4, DateTime acc_dt, DateTime acc_dt1)
        {
            return FillBy(dataTable, @"SELECT TRIM(fams0601.sup_gstin) AS supplier_gstin, TRIM(fatr0401.bill_no) AS purch_invoice_no, RIGHT(DTOS(fatr0401.bill_dt), 2) + '-' + SUBSTR(DTOS(fatr0401.bill_dt), 5, 2) + '-' + LEFT(DTOS(fatr0401.bill_dt), 4) AS invoice_date, fatr0401.net_amt AS purch_invoice_value, 'N' AS reverse_charge, 'Regular' AS invoice_type, fatr0402.psc_per AS gst_rate, " + GSTR4_PurchaseTableAdapter.PurchaseTaxes + GSTR4_PurchaseTableAdapter.PurchaseFrom + @"
GROUP BY supplier_gstin, purch_invoice_no, invoice_date, purch_invoice_value, gst_rate
UNION ALL
SELECT TRIM(fams0601.sup_gstin) AS supplier_gstin, TRIM(fatr1501.acc_no) AS purch_invoice_no, RIGHT(DTOS(fatr1501.acc_dt), 2) + '-' + SUBSTR(DTOS(fatr1501.acc_dt), 5, 2) + '-' + LEFT(DTOS(fatr1501.acc_dt), 4) AS invoice_date, fatr1501.net_amt * -1 AS purch_invoice_value, 'N' AS reverse_charge, 'Debit Note' AS invoice_type, fatr1502.tax_per AS gst_rate, SUM((fatr1502.tot_amt - fatr1502.tot_dis) * -1) AS taxable_amt, SUM(IIF(fatr1501.tax_cd = 'C', fatr1502.tot_tax * -1, 0.00)) AS igst, SUM(IIF(fatr1501.tax_cd <> 'C', ROUND(fatr1502.tot_tax / 2, 2) * -1, 0.00)) AS cgst, SUM(IIF(fatr1501.tax_cd <> 'C', ROUND(fatr1502.tot_tax / 2, 2) * -1, 0.00)) AS sgst, 0.00 AS cess
FROM fatr1501, fatr1502, fams0601
WHERE fatr1501.acc_no = fatr1502.acc_no AND fatr1501.acc_cd = fams0601.sup_cd AND LEFT(fatr1501.acc_no, 1) = 'D' AND (TRIM(fams0601.sup_gstin) <> '') AND (fatr1501.acc_dt BETWEEN ? AND ?)
GROUP BY supplier_gstin, purch_invoice_no, invoice_date, purch_invoice_value, gst_rate
ORDER BY supplier_gstin, purch_invoice_no, gst_rate", recd_dt, recd_dt1, Param3, Param4, acc_dt, acc_dt1);
        }
    }
}
