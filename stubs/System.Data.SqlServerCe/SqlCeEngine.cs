// Stand-in for SQL Server Compact 3.5's engine: CreateDatabase makes the empty database file, through SQLite.
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeEngine
    {
        private readonly string connectionString;

        public SqlCeEngine(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public void CreateDatabase()
        {
            using (DbConnection connection = SqlCeProviderFactory.Sqlite.CreateConnection())
            {
                connection.ConnectionString = connectionString;
                // An existing file opens without error here, while SQL Server Compact's
                // CreateDatabase throws.
                connection.Open();
            }
        }
    }
}
