using System;

namespace PriroTro.DataSetRetailTableAdapters
{
    public partial class CrDrNoteTableAdapter
    {
        /// <summary>
        /// Debit notes to registered suppliers in the period, one row per note and rate, with the
        /// tax split into igst (tax_cd 'C') or cgst and sgst halves.
        /// </summary>
        public virtual int Fill_GSTR9_DebitNote(DataSetRetail.CrDrNoteDataTable dataTable, DateTime acc_dt, DateTime acc_dt1)
        {
            return FillBy(dataTable, "SELECT fatr1501.acc_no AS note_no, fatr1502.tax_per AS gst_rate, " + GSTR9TableAdapter.NoteTaxes + @"
FROM fatr1501, fatr1502, fams0601
WHERE fatr1501.acc_no = fatr1502.acc_no AND fatr1501.acc_cd = fams0601.sup_cd AND LEFT(fatr1501.acc_no, 1) = 'D' AND (TRIM(fams0601.sup_gstin) <> '') AND (fatr1501.acc_dt BETWEEN ? AND ?)
GROUP BY note_no, gst_rate ORDER BY note_no, gst_rate", acc_dt, acc_dt1);
        }
    }
}
