// Stand-in for System.Data.OleDb.OleDbConnection with the Visual FoxPro provider: "Data Source=<folder>"
// selects the PostgreSQL schema named after the folder's last path segment, on the local server
// VFP_PG_HOST:VFP_PG_PORT (default 127.0.0.1:5433), database vfp, user postgres.
using System.Data.Common;
using System.Linq;
using Npgsql;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : DbConnection
    {
        private string _connectionString = "";
        internal NpgsqlConnection Inner;

        public OleDbConnection() { }
        public OleDbConnection(string connectionString) { ConnectionString = connectionString; }

        public override string ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value ?? ""; }
        }

        public override string DataSource
        {
            get
            {
                var builder = new DbConnectionStringBuilder { ConnectionString = _connectionString };
                return builder.TryGetValue("Data Source", out object folder) ? Convert.ToString(folder) : "";
            }
        }

        private string Schema => DataSource.Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries).LastOrDefault() ?? "";

        public override string Database => Schema;
        /// <summary>
        /// Gives an empty string while closed, where the real class throws
        /// InvalidOperationException.
        /// </summary>
        public override string ServerVersion => Inner?.ServerVersion ?? "";
        public override ConnectionState State => Inner?.State ?? ConnectionState.Closed;
        public override void ChangeDatabase(string databaseName) { throw new NotSupportedException(); }

        public override void Open()
        {
            if (State == ConnectionState.Open) return;
            // Only Data Source is read from the connection string; the Provider key and all other
            // keys are ignored, while the real class requires a provider.
            var builder = new NpgsqlConnectionStringBuilder
            {
                Host = Environment.GetEnvironmentVariable("VFP_PG_HOST") ?? "127.0.0.1",
                Port = int.Parse(Environment.GetEnvironmentVariable("VFP_PG_PORT") ?? "5433"),
                Username = "postgres",
                Database = "vfp",
                SearchPath = "\"" + Schema.Replace("\"", "") + "\",public"
            };
            Inner = new NpgsqlConnection(builder.ConnectionString);
            Inner.Open();
        }

        public override void Close()
        {
            Inner?.Close();
            Inner = null;
        }

        public new OleDbTransaction BeginTransaction() => (OleDbTransaction)BeginDbTransaction(IsolationLevel.Unspecified);
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => new OleDbTransaction(this, Inner.BeginTransaction(isolationLevel));
        public new OleDbCommand CreateCommand() => new OleDbCommand("", this);
        protected override DbCommand CreateDbCommand() => CreateCommand();

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }
    }

    public sealed class OleDbTransaction : DbTransaction
    {
        private readonly OleDbConnection _connection;
        internal readonly NpgsqlTransaction Inner;

        internal OleDbTransaction(OleDbConnection connection, NpgsqlTransaction inner) { _connection = connection; Inner = inner; }

        public new OleDbConnection Connection => _connection;
        protected override DbConnection DbConnection => _connection;
        public override IsolationLevel IsolationLevel => Inner.IsolationLevel;
        public override void Commit() { Inner.Commit(); }
        public override void Rollback() { Inner.Rollback(); }
    }
}
