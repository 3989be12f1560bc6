using System;
using System.Data;

namespace PriroTro
{
    /// <summary>
    /// Typed dataset of the reports. Each adapter file under DataSetRetailTableAdapters declares
    /// its own tables in a partial block of this class. Callers read columns by name, so a table
    /// declares the columns its callers need and Fill adds any others a query returns.
    /// </summary>
    public partial class DataSetRetail : DataSet
    {
        /// <summary>
        /// Adds nullable columns of one type, named in a space-separated list, in list order.
        /// </summary>
        internal static void AddColumns(DataTable table, Type type, string names)
        {
            foreach (string name in names.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                table.Columns.Add(name, type);
        }

        public class ItemWiseSalesDataTable : DataTable
        {
            public ItemWiseSalesDataTable() : base("ItemWiseSales")
            {
                AddColumns(this, typeof(string), "tax_code invoice_no");
                AddColumns(this, typeof(DateTime), "invoice_date");
                AddColumns(this, typeof(decimal), "invoice_value");
                AddColumns(this, typeof(string), "customer_code customer_name customer_city customer_gstin item_code item_name company_code company_name");
                AddColumns(this, typeof(decimal), "gross_amt tot_discount taxable_amt gst_rate tax1_percent tax1_amt tax2_percent tax2_amt net_amt");
                AddColumns(this, typeof(string), "hsn");
                AddColumns(this, typeof(decimal), "total_qty");
                AddColumns(this, typeof(string), "invoice_type customer_state_code item_gst_type");
            }
        }
    }
}
