/*
 * Declares the GSTR2Excel table schema and the adapter that fills it. Each query fills only some
 * of the columns. The adapter's queries share PurchaseWhere, which is appended straight after the
 * FROM list and binds four parameters: the receipt-date range first, then two series characters.
 * Tax columns come from GSTR4_PurchaseTableAdapter.PurchaseTaxes, so a change there alters these
 * results too. B2B and Nil use the same base filter and complementary rate conditions, so together
 * they cover each line of the period exactly once.
 */
using System;
using System.Data;

namespace PriroTro
{
    public partial class DataSetRetail
    {
        public class GSTR2ExcelDataTable : DataTable
        {
            public GSTR2ExcelDataTable() : base("GSTR2Excel")
            {
                // One schema is shared by the B2B, nil-rated, HSN and purchase-register queries.
                // Each query's aliases must match these names and types: strings here, a DateTime
                // below, and decimals for every amount, rate and quantity.
                AddColumns(this, typeof(string), "supplier_gstin supplier_name purch_invoice_no pos reverse_charge type itc_eligibility tax_code hsn description uqc");
                AddColumns(this, typeof(DateTime), "purch_invoice_date");
                AddColumns(this, typeof(decimal), "purch_invoice_value gst_rate taxable_amt igst cgst sgst cess total_qty net_amt central_taxable state_taxable");
            }
        }
    }
}

namespace PriroTro.DataSetRetailTableAdapters
{
    /// <summary>
    /// Inward supplies for GSTR-2: purchase receipts (trn_id '07') in the period by receipt date,
    /// for the two purchase series (first character of the receipt number). Returned lines (goods_tp
    /// 'R') count negative; tax_cd 'C' puts the whole tax in igst, other codes split it into cgst and
    /// sgst halves.
    /// </summary>
    public partial class GSTR2ExcelTableAdapter : VfpTableAdapter
    {
        /// <summary>
        /// Starts with a space so it can follow a table list directly. Callers append further
        /// conditions with a leading " AND". The ? markers are positional: recd_dt, recd_dt1, then
        /// the two series characters that the receipt number's first character is compared with.
        /// </summary>
        private const string PurchaseWhere = @" WHERE fatr0402.trn_id = fatr0401.trn_id AND fatr0402.rec_no = fatr0401.rec_no AND fatr0401.trn_id = '07' AND (fatr0401.recd_dt BETWEEN ? AND ?) AND (LEFT(fatr0401.rec_no, 1) = ? OR LEFT(fatr0401.rec_no, 1) = ?)";

        public virtual int Fill_GSTR2_B2B(DataSetRetail.GSTR2ExcelDataTable dataTable, DateTime recd_dt, DateTime recd_dt1, string Param3, string Param4)
        {
            // Lines with psc_per 0 are left out here; Fill_GSTR2_Nil reports them.
            // purch_invoice_value is the bill header's net_amt and is a grouping key, so it is
            // repeated on each rate row of a multi-rate bill. pos joins the supplier's state code
            // and state name with a hyphen.
            return FillBy(dataTable, @"SELECT TRIM(fams0601.sup_gstin) AS supplier_gstin, TRIM(fams0601.sup_nm) AS supplier_name, TRIM(fatr0401.bill_no) AS purch_invoice_no, fatr0401.bill_dt AS purch_invoice_date, fatr0401.net_amt AS purch_invoice_value, TRIM(fams0601.state_cd + '-' + fams2101.state_nm) AS pos, 'N' AS reverse_charge, 'Regular' AS type, fatr0402.psc_per AS gst_rate, " + GSTR4_PurchaseTableAdapter.PurchaseTaxes + @", 'Inputs' AS itc_eligibility
FROM fatr0402, fatr0401, fams0601, fams2101" + PurchaseWhere + @" AND fatr0401.sup_cd = fams0601.sup_cd AND fams0601.state_cd = fams2101.state_cd AND (TRIM(fams0601.sup_gstin) <> '') AND fatr0402.psc_per <> 0
GROUP BY supplier_gstin, supplier_name, purch_invoice_no, purch_invoice_date, purch_invoice_value, pos, gst_rate
ORDER BY purch_invoice_date, purch_invoice_no, gst_rate", recd_dt, recd_dt1, Param3, Param4);
        }

        public virtual int Fill_GSTR2_Nil(DataSetRetail.GSTR2ExcelDataTable dataTable, DateTime recd_dt, DateTime recd_dt1, string Param3, string Param4)
        {
            // This is the complement of the B2B query: the same bills, but only lines with psc_per
            // 0. The result is one row per tax_code, holding the signed taxable value in
            // purch_invoice_value. Suppliers are not joined, so unregistered suppliers are
            // included.
            return FillBy(dataTable, @"SELECT fatr0401.tax_cd AS tax_code, SUM(IIF(fatr0402.goods_tp = 'R', -1, 1) * (fatr0402.tot_amt - fatr0402.tot_dis)) AS purch_invoice_value
FROM fatr0402, fatr0401" + PurchaseWhere + @" AND fatr0402.psc_per = 0
GROUP BY tax_code", recd_dt, recd_dt1, Param3, Param4);
        }

        public virtual int Fill_GSTR2_HSN(DataSetRetail.GSTR2ExcelDataTable dataTable, DateTime recd_dt, DateTime recd_dt1, string Param3, string Param4)
        {
            // Grouped by HSN alone, so lines of different rates under one HSN sum into a single
            // row. net_amt is the signed taxable value plus tax per line: for example, a returned
            // line with 100 taxable and 18 tax gives -118.
            return FillBy(dataTable, @"SELECT TRIM(fams0301.hsn_cd) AS hsn, '' AS description, 'PCS-PIECES' AS uqc, ROUND(SUM(IIF(fatr0402.goods_tp = 'R', -1, 1) * IIF(fatr0402.pack<>0, (fatr0402.qty_p + fatr0402.qty_fre) / fatr0402.pack, fatr0402.qty_p + fatr0402.qty_fre)), 4) AS total_qty, SUM(IIF(fatr0402.goods_tp = 'R', -1, 1) * (fatr0402.tot_amt - fatr0402.tot_dis + fatr0402.tot_tax)) AS net_amt, " + GSTR4_PurchaseTableAdapter.PurchaseTaxes + @"
FROM fatr0402, fatr0401, fams0301" + PurchaseWhere + @" AND fatr0402.item_cd = fams0301.item_cd
GROUP BY hsn
ORDER BY hsn", recd_dt, recd_dt1, Param3, Param4);
        }
    }
}
