using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;

namespace PriroTro.DataSetRetailTableAdapters
{
    /// <summary>
    /// Shared part of the report adapters: a lazy connection to the firm's data folder
    /// (ConnectionStringData) and Fill for one VFP-dialect command. Values bind to the '?' marks
    /// in order; a DateTime binds as DBDate, anything else as VarChar.
    /// </summary>
    [DesignerCategory("code")]
    public class VfpTableAdapter : Component
    {
        private OleDbConnection _connection;

        public bool ClearBeforeFill { get; set; } = true;

        internal OleDbConnection Connection
        {
            get
            {
                if (_connection == null)
                    _connection = new OleDbConnection(global::PriroTro.Properties.Settings.Default.ConnectionStringData);
                return _connection;
            }
            set { _connection = value; }
        }

        protected internal int FillBy(DataTable dataTable, string commandText, params object[] values)
        {
            OleDbCommand command = new OleDbCommand(commandText, Connection);
            foreach (object value in values)
                command.Parameters.Add(new OleDbParameter("", value is DateTime ? OleDbType.DBDate : OleDbType.VarChar) { Value = value });
            if (ClearBeforeFill)
                dataTable.Clear();
            using (OleDbDataAdapter adapter = new OleDbDataAdapter(command))
                return adapter.Fill(dataTable);
        }
    }
}
