using System;
using System.Data;

namespace MireRio
{
    /// <summary>
    /// Typed dataset of the corporate files. Callers read columns by name, so each table declares
    /// the columns its callers need and Fill adds any others a query returns.
    /// </summary>
    public partial class DataSetRetail : DataSet
    {
        private static void AddColumns(DataTable table, Type type, string names)
        {
            foreach (string name in names.Split(' ')) table.Columns.Add(name, type);
        }

        public class FirmsDataTable : DataTable
        {
            public FirmsDataTable() : base("Firms")
            {
                AddColumns(this, typeof(string), "firm_code firm_name firm_gstin firm_state_code firm_year sale_series purchase_series");
            }
        }

        public class TransactionsStockDataTable : DataTable
        {
            public TransactionsStockDataTable() : base("TransactionsStock")
            {
                AddColumns(this, typeof(string), "record_type prod_code bar_code company_name product_name");
                AddColumns(this, typeof(decimal), "opening_stock goods_received goods_received_free sales_return sales_return_free purchase_return purchase_return_free sales_qty sales_free_qty adjustments closing_stock conversion");
                AddColumns(this, typeof(string), "uom");
                AddColumns(this, typeof(decimal), "pur_rate mrp expired exp_upto_90");
                AddColumns(this, typeof(string), "remark");
            }
        }
    }
}
