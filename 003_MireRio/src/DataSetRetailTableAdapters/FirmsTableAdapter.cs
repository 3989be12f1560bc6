/*
 * Reads one firm's record from the firms table into a FirmsDataTable over OLE DB, using the
 * ConnectionStringDrug5 setting. The adapter, the connection and the command array are each built
 * on first use by their properties' getters, and the command gets the connection through the
 * Connection property. FillByFirmCode puts the one parameterised command in place as the adapter's
 * select command, binds the firm code, empties the table when ClearBeforeFill is set and then
 * fills it. The table mapping links the result set to the Firms table name.
 */
#pragma warning disable 1591

namespace MireRio.DataSetRetailTableAdapters {
    /// <summary>
    ///The firm list of the main folder (ConnectionStringDrug5).
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public class FirmsTableAdapter : global::System.ComponentModel.Component {
        
        /// <summary>
        /// Built by InitAdapter on the first read of Adapter. It carries only the table mapping;
        /// FillByFirmCode sets its select command.
        /// </summary>
        private global::System.Data.OleDb.OleDbDataAdapter _adapter;
        
        /// <summary>
        /// Built on first use with the ConnectionStringDrug5 setting and shared by the command.
        /// </summary>
        private global::System.Data.OleDb.OleDbConnection _connection;
        
        /// <summary>
        /// Holds a single command: the select by firm code.
        /// </summary>
        private global::System.Data.OleDb.OleDbCommand[] _commandCollection;
        
        private bool _clearBeforeFill;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public FirmsTableAdapter() {
            // By default a fill replaces the table's rows; set this to false to append instead.
            this.ClearBeforeFill = true;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected internal global::System.Data.OleDb.OleDbDataAdapter Adapter {
            get {
                // Lazy creation: the adapter and its mapping exist only once something reads this
                // property.
                if ((this._adapter == null)) {
                    this.InitAdapter();
                }
                return this._adapter;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal global::System.Data.OleDb.OleDbConnection Connection {
            get {
                if ((this._connection == null)) {
                    this.InitConnection();
                }
                return this._connection;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected global::System.Data.OleDb.OleDbCommand[] CommandCollection {
            get {
                if ((this._commandCollection == null)) {
                    this.InitCommandCollection();
                }
                return this._commandCollection;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public bool ClearBeforeFill {
            get {
                return this._clearBeforeFill;
            }
            set {
                this._clearBeforeFill = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitAdapter() {
            this._adapter = new global::System.Data.OleDb.OleDbDataAdapter();
            global::System.Data.Common.DataTableMapping tableMapping = new global::System.Data.Common.DataTableMapping();
            // "Table" is the name Fill gives the first result set, mapped here to the Firms table.
            tableMapping.SourceTable = "Table";
            tableMapping.DataSetTable = "Firms";
            this._adapter.TableMappings.Add(tableMapping);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitConnection() {
            this._connection = new global::System.Data.OleDb.OleDbConnection();
            // The connection string is read from settings when the connection is first needed, not
            // when the adapter is created.
            this._connection.ConnectionString = global::MireRio.Properties.Settings.Default.ConnectionStringDrug5;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitCommandCollection() {
            this._commandCollection = new global::System.Data.OleDb.OleDbCommand[1];
            this._commandCollection[0] = new global::System.Data.OleDb.OleDbCommand();
            this._commandCollection[0].Connection = this.Connection;
            // The '?' is a positional OLE DB marker, bound to the first parameter below.
            this._commandCollection[0].CommandText = @"SELECT firm_code, firm_name, firm_gstin, firm_state_code, firm_year, sale_series, purchase_series
FROM     firms
WHERE  firm_code = ?";
            this._commandCollection[0].CommandType = global::System.Data.CommandType.Text;
            // A single input parameter, declared as a three-character Char and bound to the
            // firm_code source column.
            this._commandCollection[0].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("firm_code", global::System.Data.OleDb.OleDbType.Char, 3, global::System.Data.ParameterDirection.Input, 0, 0, "firm_code", global::System.Data.DataRowVersion.Current, false, null));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, false)]
        public virtual int FillByFirmCode(DataSetRetail.FirmsDataTable dataTable, string firm_code) {
            // Assigned again on every call, so the adapter always runs this command.
            this.Adapter.SelectCommand = this.CommandCollection[0];
            // A null code throws before any query runs; an empty code is sent as it is.
            if ((firm_code == null)) {
                throw new global::System.ArgumentNullException("firm_code");
            }
            else {
                this.Adapter.SelectCommand.Parameters[0].Value = ((string)(firm_code));
            }
            if ((this.ClearBeforeFill == true)) {
                // Without this, repeated fills would add the firm's row again each time.
                dataTable.Clear();
            }
            // Fill opens a closed connection and closes it again afterwards. The result is the
            // number of rows added, 0 when no firm has the code.
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
    }
}

#pragma warning restore 1591
