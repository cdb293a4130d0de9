// Stand-in for SQL Server Compact 3.5's provider factory: the connections it makes hand their SQL on to
// SQLite through Mono.Data.Sqlite, the provider that Mono's machine.config registers.
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeProviderFactory : DbProviderFactory
    {
        public static readonly SqlCeProviderFactory Instance = new SqlCeProviderFactory();

        internal static readonly DbProviderFactory Sqlite = DbProviderFactories.GetFactory("Mono.Data.Sqlite");

        public override DbConnection CreateConnection()
        {
            return new SqlCeConnection();
        }
    }
}
