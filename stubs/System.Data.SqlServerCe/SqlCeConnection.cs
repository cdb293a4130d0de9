// Stand-in for SQL Server Compact 3.5's connection: opens the database file named by Data Source with SQLite.
// As with SQL Server Compact, the file must exist: SqlCeEngine.CreateDatabase makes it.
using System.Data.Common;
using System.IO;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection : DbConnection
    {
        /// <summary>
        /// Every member passes through to a Mono.Data.Sqlite connection, so Database, DataSource
        /// and ServerVersion report SQLite's values rather than those of SQL Server Compact.
        /// </summary>
        internal readonly DbConnection Inner = SqlCeProviderFactory.Sqlite.CreateConnection();

        public override string ConnectionString
        {
            get { return Inner.ConnectionString; }
            set { Inner.ConnectionString = value; }
        }

        public override string Database { get { return Inner.Database; } }
        public override string DataSource { get { return Inner.DataSource; } }
        public override string ServerVersion { get { return Inner.ServerVersion; } }
        public override ConnectionState State { get { return Inner.State; } }

        public override void ChangeDatabase(string databaseName) { Inner.ChangeDatabase(databaseName); }
        public override void Open()
        {
            var path = ((string)new DbConnectionStringBuilder { ConnectionString = ConnectionString }["Data Source"])
                .Replace("|DataDirectory|", AppDomain.CurrentDomain.GetData("DataDirectory") as string ?? AppDomain.CurrentDomain.BaseDirectory);
            if (!File.Exists(path))
                throw new FileNotFoundException("The database file cannot be found.", path);
            Inner.Open();
        }
        public override void Close() { Inner.Close(); }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new SqlCeTransaction(this, Inner.BeginTransaction(isolationLevel));
        }

        protected override DbCommand CreateDbCommand()
        {
            return new SqlCeCommand { Connection = this };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
