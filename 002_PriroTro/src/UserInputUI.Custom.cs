using System.Data;

namespace PriroTro
{
    public partial class UserInputUI
    {
        /// <summary>
        /// A custom report: the item-wise lines of the period through the fixed filters and the
        /// report's own; purchase lines when a filter is SUPPLIER or PURCHASE_SERIES, sale lines
        /// otherwise.
        /// </summary>
        internal DataTable GetCustomReportData()
        {
            bool purchase = Filters.ContainsKey(ReportParameterType.SUPPLIER) || Filters.ContainsKey(ReportParameterType.PURCHASE_SERIES);
            return ApplyFilters(purchase ? GetPurchaseLines() : GetSaleLines());
        }
    }
}
