// Stand-in for System.Data.OleDb.OleDbCommand with the Visual FoxPro provider: the command text goes to
// PostgreSQL as written, but for backticks (dropped) and '?' markers outside quotes (made positional
// parameters $1, $2, ...; parameters beyond the markers are ignored, as the provider ignores them).
using System.Data.Common;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;
using NpgsqlTypes;

namespace System.Data.OleDb
{
    public sealed class OleDbCommand : DbCommand
    {
        private OleDbConnection _connection;
        private readonly OleDbParameterCollection _parameters = new OleDbParameterCollection();

        public OleDbCommand() { }
        public OleDbCommand(string cmdText) { CommandText = cmdText; }
        public OleDbCommand(string cmdText, OleDbConnection connection) { CommandText = cmdText; _connection = connection; }
        public OleDbCommand(string cmdText, OleDbConnection connection, OleDbTransaction transaction) : this(cmdText, connection) { Transaction = transaction; }

        public override string CommandText { get; set; } = "";
        public override int CommandTimeout { get; set; } = 30;
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        public new OleDbConnection Connection { get { return _connection; } set { _connection = value; } }
        protected override DbConnection DbConnection { get { return _connection; } set { _connection = (OleDbConnection)value; } }
        public new OleDbParameterCollection Parameters => _parameters;
        protected override DbParameterCollection DbParameterCollection => _parameters;
        public new OleDbTransaction Transaction { get; set; }
        protected override DbTransaction DbTransaction { get { return Transaction; } set { Transaction = (OleDbTransaction)value; } }

        /// <summary>
        /// Cancel and Prepare do nothing here; the real command asks the provider to stop a running
        /// command or to prepare the statement.
        /// </summary>
        public override void Cancel() { }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() => new OleDbParameter();

        public override int ExecuteNonQuery() { using (var cmd = Build()) return Run(() => cmd.ExecuteNonQuery()); }
        public override object ExecuteScalar() { using (var cmd = Build()) return Run(() => cmd.ExecuteScalar()); }
        public new DbDataReader ExecuteReader() => ExecuteDbDataReader(CommandBehavior.Default);
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { var cmd = Build(); return Run(() => cmd.ExecuteReader(behavior)); }

        private NpgsqlCommand Build()
        {
            if (_connection == null || _connection.State != ConnectionState.Open) throw new InvalidOperationException("The connection is not open.");
            var sql = new StringBuilder();
            char quote = '\0';
            int marker = 0;
            foreach (char c in CommandText)
            {
                if (quote != '\0') { if (c == quote) quote = '\0'; sql.Append(c); }
                else if (c == '\'' || c == '"') { quote = c; sql.Append(c); }
                else if (c == '?') sql.Append('$').Append(++marker);
                else if (c != '`') sql.Append(c);
            }
            // CommandType is never read, so text marked StoredProcedure or TableDirect goes to the
            // server as plain SQL, unlike the real command.
            var cmd = new NpgsqlCommand(sql.ToString(), _connection.Inner) { CommandTimeout = CommandTimeout };
            // Only the value is passed on, plus the server type for character and date types.
            // Direction, Size, Precision and Scale are dropped, while the real command honours
            // output parameters.
            for (int i = 0; i < marker; i++) cmd.Parameters.Add(ToNpgsql(_parameters[i]));
            return cmd;
        }

        private static NpgsqlParameter ToNpgsql(OleDbParameter p)
        {
            var value = p.Value ?? DBNull.Value;
            switch (p.OleDbType)
            {
                case OleDbType.Char:
                case OleDbType.WChar:
                    return new NpgsqlParameter { NpgsqlDbType = NpgsqlDbType.Char, Value = value };
                case OleDbType.DBDate:
                case OleDbType.Date:
                    return new NpgsqlParameter { NpgsqlDbType = NpgsqlDbType.Date, Value = value };
                default:
                    return new NpgsqlParameter { Value = value };
            }
        }

        // Errors the callers read by their text keep the provider's wording.
        private static T Run<T>(Func<T> action)
        {
            try { return action(); }
            catch (PostgresException ex) when (ex.SqlState == "42P01")
            {
                throw new OleDbException("File '" + Regex.Match(ex.MessageText, "\"([^\"]*)\"").Groups[1].Value + ".dbf' does not exist.", ex);
            }
            catch (PostgresException ex) when (ex.SqlState == "42703")
            {
                throw new OleDbException("SQL: Column '" + Regex.Match(ex.MessageText, "\"([^\"]*)\"").Groups[1].Value.ToUpperInvariant() + "' is not found.", ex);
            }
            catch (PostgresException ex)
            {
                throw new OleDbException(ex.Message, ex);
            }
        }
    }

    public sealed class OleDbException : DbException
    {
        internal OleDbException(string message, Exception inner) : base(message, inner) { HResult = unchecked((int)0x80004005); }
    }

    public sealed class OleDbDataAdapter : DbDataAdapter
    {
        public OleDbDataAdapter() { }
        public OleDbDataAdapter(OleDbCommand selectCommand) { SelectCommand = selectCommand; }
        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection) { SelectCommand = new OleDbCommand(selectCommandText, selectConnection); }
        public OleDbDataAdapter(string selectCommandText, string selectConnectionString) : this(selectCommandText, new OleDbConnection(selectConnectionString)) { }

        public new OleDbCommand SelectCommand { get { return (OleDbCommand)base.SelectCommand; } set { base.SelectCommand = value; } }
        public new OleDbCommand InsertCommand { get { return (OleDbCommand)base.InsertCommand; } set { base.InsertCommand = value; } }
        public new OleDbCommand UpdateCommand { get { return (OleDbCommand)base.UpdateCommand; } set { base.UpdateCommand = value; } }
        public new OleDbCommand DeleteCommand { get { return (OleDbCommand)base.DeleteCommand; } set { base.DeleteCommand = value; } }
    }
}
