/*
 * Declares a one-column table and an adapter that total sale-line values for a date range. Both
 * fills share the Turnover text and the same seven parameters: two invoice dates, then five series
 * characters. They differ only in a rate condition appended to its WHERE clause. Taxed and
 * nil-rated lines fall into exactly one of the two fills.
 */
using System;
using System.Data;

namespace PriroTro
{
    public partial class DataSetRetail
    {
        public class GSTR4_SaleDataTable : DataTable
        {
            public GSTR4_SaleDataTable() : base("GSTR4_Sale")
            {
                AddColumns(this, typeof(decimal), "total_value");
            }
        }
    }
}

namespace PriroTro.DataSetRetailTableAdapters
{
    /// <summary>
    /// Turnover for the period: the taxable value of the sale lines of the five sale series, taxed
    /// (rate above 0) or nil-rated, in one total_value row.
    /// </summary>
    public partial class GSTR4_SaleTableAdapter : VfpTableAdapter
    {
        /// <summary>
        /// Customers are not joined, so sales to every customer count. There is no GROUP BY, so the
        /// sum is over every matching line. tot_sale is added as stored, with no sign for returns.
        /// </summary>
        private const string Turnover = @"SELECT SUM(fatr0102.tot_sale) AS total_value
FROM fatr0102, fatr0101
WHERE fatr0102.inv_no = fatr0101.inv_no AND (fatr0101.inv_dt BETWEEN ? AND ?) AND (LEFT(fatr0101.inv_no, 1) = ? OR LEFT(fatr0101.inv_no, 1) = ? OR LEFT(fatr0101.inv_no, 1) = ? OR LEFT(fatr0101.inv_no, 1) = ? OR LEFT(fatr0101.inv_no, 1) = ?)";

        public virtual int Fill_TaxableTurnover(DataSetRetail.GSTR4_SaleDataTable dataTable, DateTime inv_dt, DateTime inv_dt1, string Param3, string Param4, string Param5, string Param6, string Param7)
        {
            // The condition is appended after the series OR-group, which has its own parentheses,
            // so it restricts the whole filter rather than only the last series test.
            return FillBy(dataTable, Turnover + " AND fatr0102.hc_per <> 0", inv_dt, inv_dt1, Param3, Param4, Param5, Param6, Param7);
        }

        public virtual int Fill_NonTaxableTurnover(DataSetRetail.GSTR4_SaleDataTable dataTable, DateTime inv_dt, DateTime inv_dt1, string Param3, string Param4, string Param5, string Param6, string Param7)
        {
            return FillBy(dataTable, Turnover + " AND fatr0102.hc_per = 0", inv_dt, inv_dt1, Param3, Param4, Param5, Param6, Param7);
        }
    }
}
