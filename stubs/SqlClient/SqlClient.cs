// Stand-in for System.Data.SqlClient on MariaDB: SQL Server does not run here.
// SqlConnection hands every call on to MySqlConnector's MySqlConnection. SqlCommand, SqlDependency,
// SqlNotificationEventArgs and OnChangeEventHandler are plain stand-ins: MariaDB has no query
// notifications, so nothing listens, OnChange never fires and nothing connects anywhere.
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using MySqlConnector;

namespace System.Data.SqlClient
{
    public sealed class SqlConnection : DbConnection
    {
        private readonly MySqlConnection _inner;

        public SqlConnection(string connectionString) => _inner = new MySqlConnection(connectionString);

        [AllowNull]
        public override string ConnectionString
        {
            get => _inner.ConnectionString;
            set => _inner.ConnectionString = value;
        }
        public override string Database => _inner.Database;
        public override string DataSource => _inner.DataSource;
        public override string ServerVersion => _inner.ServerVersion;
        public override ConnectionState State => _inner.State;

        public override void ChangeDatabase(string databaseName) => _inner.ChangeDatabase(databaseName);
        public override void Close() => _inner.Close();
        public override void Open() => _inner.Open();
        public override Task OpenAsync(CancellationToken cancellationToken) => _inner.OpenAsync(cancellationToken);
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => _inner.BeginTransaction(isolationLevel);
        protected override DbCommand CreateDbCommand() => _inner.CreateCommand();

        protected override void Dispose(bool disposing)
        {
            if (disposing) _inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class SqlCommand
    {
    }

    public sealed class SqlNotificationEventArgs : EventArgs
    {
    }

    public delegate void OnChangeEventHandler(object sender, SqlNotificationEventArgs e);

    public sealed class SqlDependency
    {
        public SqlDependency(SqlCommand? command)
        {
        }

        public event OnChangeEventHandler? OnChange;

        public static bool Start(string connectionString) => true;

        public static bool Stop(string connectionString) => true;
    }
}
