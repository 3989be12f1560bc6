/*
 * Declares the CrDrNote table and fills it from the note header and line tables. The C/D first
 * letter of the note number and the party join pick credit or debit notes. Each full query is
 * built from a query-specific SELECT head, the shared NoteColumns and the shared NoteGroup text.
 * The two dates are listed in the order of the BETWEEN placeholders.
 */
using System;
using System.Data;

namespace PriroTro
{
    public partial class DataSetRetail
    {
        /// <summary>
        /// note_date and invoice_date are left to each query (yyyyMMdd text for credit notes,
        /// dates for debit notes); igst, cgst, sgst and the itc columns are added by the callers.
        /// </summary>
        public class CrDrNoteDataTable : DataTable
        {
            public CrDrNoteDataTable() : base("CrDrNote")
            {
                // The rest of the columns come from each query, which adds them as it fills.
                AddColumns(this, typeof(string), "gstin name note_no note_type pos reverse_charge supply_type app_tax_rate invoice_no pre_gst reason state_code tax_code");
                AddColumns(this, typeof(decimal), "note_value gst_rate taxable_amt cess tax1_amt tax2_amt");
            }
        }
    }
}

namespace PriroTro.DataSetRetailTableAdapters
{
    /// <summary>
    /// Notes in fatr1501/fatr1502: numbers starting with 'C' are credit notes to customers, 'D'
    /// debit notes to suppliers. One row per note and rate; tax1_amt is half the tax, rounded,
    /// and tax2_amt the rest.
    /// </summary>
    public partial class CrDrNoteTableAdapter : VfpTableAdapter
    {
        /// <summary>
        /// Shared amounts per note line. taxable_amt is tot_amt minus tot_dis. tax1_amt rounds each
        /// line's half tax to 2 places, and tax2_amt takes the remainder, so the pair always adds
        /// back to tot_tax. For example, tax 1.234 gives 0.62 and 0.614. cess, pre_gst and
        /// reverse_charge are constants.
        /// </summary>
        private const string NoteColumns = @"TRIM(fatr1501.acc_no) AS note_no, fatr1501.net_amt AS note_value, fatr1502.tax_per AS gst_rate, SUM(fatr1502.tot_amt - fatr1502.tot_dis) AS taxable_amt, 0.00 AS cess, TRIM(fatr1501.inv_no) AS invoice_no, 'N' AS pre_gst, 'N' AS reverse_charge, TRIM(fatr1501.reason) AS reason, fatr1501.tax_cd AS tax_code, SUM(ROUND(fatr1502.tot_tax / 2, 2)) AS tax1_amt, SUM(fatr1502.tot_tax - ROUND(fatr1502.tot_tax / 2, 2)) AS tax2_amt";
        /// <summary>
        /// Groups by aliases, so each query using this text must select note_date, invoice_date,
        /// gstin, name, pos and state_code itself.
        /// </summary>
        private const string NoteGroup = " GROUP BY note_no, note_date, note_value, gst_rate, invoice_no, invoice_date, reason, tax_code, gstin, name, pos, state_code ORDER BY note_no, gst_rate";

        /// <summary>
        /// Credit notes to customers with a non-blank GSTIN dated between the two values inclusive.
        /// Note and invoice dates come back as DTOS text.
        /// </summary>
        public virtual int Fill_CreditNote(DataSetRetail.CrDrNoteDataTable dataTable, DateTime acc_dt, DateTime acc_dt1)
        {
            return FillBy(dataTable, @"SELECT TRIM(fams0401.cus_gstin) AS gstin, TRIM(fams0401.cus_nm) AS name, DTOS(fatr1501.acc_dt) AS note_date, 'C' AS note_type, TRIM(fams0401.state_cd + '-' + fams2101.state_nm) AS pos, 'Regular' AS supply_type, '' AS app_tax_rate, DTOS(fatr1501.inv_dt) AS invoice_date, fams0401.state_cd AS state_code, " + NoteColumns + @"
FROM fatr1501, fatr1502, fams0401, fams2101
WHERE fatr1501.acc_no = fatr1502.acc_no AND fatr1501.acc_cd = fams0401.cus_cd AND fams0401.state_cd = fams2101.state_cd AND LEFT(fatr1501.acc_no, 1) = 'C' AND (TRIM(fams0401.cus_gstin) <> '') AND (fatr1501.acc_dt BETWEEN ? AND ?)" + NoteGroup, acc_dt, acc_dt1);
        }

        /// <summary>
        /// Only note_no is filled. With no customer join, every C note in the range is listed
        /// whatever its customer's GSTIN.
        /// </summary>
        public virtual int Fill_CreditNoteNoList(DataSetRetail.CrDrNoteDataTable dataTable, DateTime acc_dt, DateTime acc_dt1)
        {
            return FillBy(dataTable, @"SELECT TRIM(fatr1501.acc_no) AS note_no FROM fatr1501
WHERE LEFT(fatr1501.acc_no, 1) = 'C' AND (fatr1501.acc_dt BETWEEN ? AND ?)
ORDER BY note_no", acc_dt, acc_dt1);
        }

        /// <summary>
        /// Same shape as Fill_CreditNote, but it joins suppliers instead of customers, returns real
        /// date values and leaves supply_type blank.
        /// </summary>
        public virtual int Fill_DebitNote(DataSetRetail.CrDrNoteDataTable dataTable, DateTime acc_dt, DateTime acc_dt1)
        {
            return FillBy(dataTable, @"SELECT TRIM(fams0601.sup_gstin) AS gstin, TRIM(fams0601.sup_nm) AS name, fatr1501.acc_dt AS note_date, 'D' AS note_type, TRIM(fams0601.state_cd + '-' + fams2101.state_nm) AS pos, '' AS supply_type, '' AS app_tax_rate, fatr1501.inv_dt AS invoice_date, fams0601.state_cd AS state_code, " + NoteColumns + @"
FROM fatr1501, fatr1502, fams0601, fams2101
WHERE fatr1501.acc_no = fatr1502.acc_no AND fatr1501.acc_cd = fams0601.sup_cd AND fams0601.state_cd = fams2101.state_cd AND LEFT(fatr1501.acc_no, 1) = 'D' AND (TRIM(fams0601.sup_gstin) <> '') AND (fatr1501.acc_dt BETWEEN ? AND ?)" + NoteGroup, acc_dt, acc_dt1);
        }
    }
}
