/*
 * Maps FAMS0113 to a four-column string table. Fill reads all rows, and Update writes back the
 * table's pending changes. Update builds parameterised INSERT, UPDATE and DELETE commands on each
 * call, and Command binds each parameter to a column and row version.
 */
using System.Data;
using System.Data.OleDb;

namespace PriroTro
{
    public partial class DataSetRetail
    {
        public class CustomReportDataTable : DataTable
        {
            public CustomReportDataTable() : base("CustomReport")
            {
                AddColumns(this, typeof(string), "rep_name rep_fil1 rep_fil2 rep_fil3");
            }
        }
    }
}

namespace PriroTro.DataSetRetailTableAdapters
{
    /// <summary>
    /// The firm's custom reports in FAMS0113: a name and three filter names each.
    /// </summary>
    public partial class CustomReportTableAdapter : VfpTableAdapter
    {
        public virtual int Fill(DataSetRetail.CustomReportDataTable dataTable)
        {
            // Reads the whole table with no filter, so every stored report is loaded.
            return FillBy(dataTable, "SELECT rep_name, rep_fil1, rep_fil2, rep_fil3 FROM fams0113");
        }

        /// <summary>
        /// Saves the added, changed and deleted rows; a row is found by its original rep_name.
        /// </summary>
        public virtual int Update(DataSetRetail.CustomReportDataTable dataTable)
        {
            // A new adapter is built and disposed on each call. Its commands use the adapter
            // class's Connection. It runs the command that matches each row's state and returns
            // the number of rows saved.
            using (OleDbDataAdapter adapter = new OleDbDataAdapter())
            {
                adapter.InsertCommand = Command("INSERT INTO fams0113 (rep_name, rep_fil1, rep_fil2, rep_fil3) VALUES (?, ?, ?, ?)", "rep_name rep_fil1 rep_fil2 rep_fil3");
                // The parameter names follow the order of the ? marks. For example, renaming
                // "SALES" to "SALES HSN" sets rep_name to 'SALES HSN' WHERE rep_name = 'SALES'.
                adapter.UpdateCommand = Command("UPDATE fams0113 SET rep_name = ?, rep_fil1 = ?, rep_fil2 = ?, rep_fil3 = ? WHERE rep_name = ?", "rep_name rep_fil1 rep_fil2 rep_fil3 Original_rep_name");
                adapter.DeleteCommand = Command("DELETE FROM fams0113 WHERE rep_name = ?", "Original_rep_name");
                return adapter.Update(dataTable);
            }
        }

        /// <summary>
        /// Each space-separated name becomes a Char parameter. Its source column is the name
        /// without "Original_". For example, Original_rep_name reads rep_name as first loaded,
        /// while the other names read current values.
        /// </summary>
        private OleDbCommand Command(string commandText, string sourceColumns)
        {
            OleDbCommand command = new OleDbCommand(commandText, Connection);
            foreach (string name in sourceColumns.Split(' '))
                command.Parameters.Add(new OleDbParameter(name, OleDbType.Char, 0, name.Replace("Original_", ""))
                {
                    SourceVersion = name.StartsWith("Original_") ? DataRowVersion.Original : DataRowVersion.Current
                });
            return command;
        }
    }
}
