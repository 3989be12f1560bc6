/*
 * Reads one state's code and name by state code. The adapter points the shared base connection at
 * the ConnectionStringDrug5 folder. GetDataBy_StateCode hands the code to FillBy, which binds it
 * as VarChar to the single '?' and fills a fresh StateNamesDataTable.
 */
using System.Data;
using System.Data.OleDb;

namespace PriroTro
{
    public partial class DataSetRetail
    {
        public class StateNamesDataTable : DataTable
        {
            public StateNamesDataTable() : base("StateNames")
            {
                AddColumns(this, typeof(string), "state_code state_name");
            }
        }
    }
}

namespace PriroTro.DataSetRetailTableAdapters
{
    /// <summary>
    /// The state names of the main folder (ConnectionStringDrug5).
    /// </summary>
    public partial class StateNamesTableAdapter : VfpTableAdapter
    {
        public StateNamesTableAdapter()
        {
            // The connection is assigned here so the base getter never builds its
            // ConnectionStringData default, which it only does while the field is null.
            Connection = new OleDbConnection(global::PriroTro.Properties.Settings.Default.ConnectionStringDrug5);
        }

        public virtual DataSetRetail.StateNamesDataTable GetDataBy_StateCode(string state_code)
        {
            DataSetRetail.StateNamesDataTable dataTable = new DataSetRetail.StateNamesDataTable();
            FillBy(dataTable, "SELECT state_code, state_name FROM states WHERE state_code = ?", state_code);
            return dataTable;
        }
    }
}
