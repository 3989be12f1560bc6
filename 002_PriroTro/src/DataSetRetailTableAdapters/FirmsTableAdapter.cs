/*
 * Declares the Firms table and reads one firm's row by code. It reads from the database named by
 * the ConnectionStringDrug5 setting.
 */
using System.Data;
using System.Data.OleDb;

namespace PriroTro
{
    public partial class DataSetRetail
    {
        public class FirmsDataTable : DataTable
        {
            public FirmsDataTable() : base("Firms")
            {
                AddColumns(this, typeof(string), "firm_code firm_name firm_gstin firm_state_code firm_year sale_series purchase_series");
            }
        }
    }
}

namespace PriroTro.DataSetRetailTableAdapters
{
    /// <summary>
    /// The firm list of the main folder (ConnectionStringDrug5).
    /// </summary>
    public partial class FirmsTableAdapter : VfpTableAdapter
    {
        public FirmsTableAdapter()
        {
            // Replaces the Connection in the constructor, so every query of this adapter runs
            // against that setting's source.
            Connection = new OleDbConnection(global::PriroTro.Properties.Settings.Default.ConnectionStringDrug5);
        }

        public virtual int FillByFirmCode(DataSetRetail.FirmsDataTable dataTable, string firm_code)
        {
            // Returns no row when firm_code matches no firm.
            return FillBy(dataTable, "SELECT firm_code, firm_name, firm_gstin, firm_state_code, firm_year, sale_series, purchase_series FROM firms WHERE firm_code = ?", firm_code);
        }
    }
}
