// Stand-in for SQL Server Compact 3.5's command: runs the statement on SQLite, rewriting the few
// SQL Server Compact forms that SQLite refuses.
using System.Data.Common;
using System.Text.RegularExpressions;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeCommand : DbCommand
    {
        private static readonly Regex LeadingTop = new Regex(@"^SELECT TOP \((?<count>[^)]+)\) (?<rest>.*)$", RegexOptions.Singleline);

        private readonly DbCommand _inner = SqlCeProviderFactory.Sqlite.CreateCommand();
        private SqlCeConnection _connection;
        private SqlCeTransaction _transaction;

        public override string CommandText
        {
            get { return _inner.CommandText; }
            // Reading CommandText back gives the rewritten text, not the text as set, which is
            // what SQL Server Compact returns. For example, SELECT TOP (1) * FROM T reads back as
            // SELECT * FROM T LIMIT 1, and @@IDENTITY as last_insert_rowid().
            set { _inner.CommandText = value == null ? null : Rewrite(value); }
        }

        private static string Rewrite(string sql)
        {
            sql = sql.Replace("@@IDENTITY", "last_insert_rowid()");
            var top = LeadingTop.Match(sql);
            return top.Success ? "SELECT " + top.Groups["rest"].Value + " LIMIT " + top.Groups["count"].Value : sql;
        }

        public override int CommandTimeout
        {
            get { return _inner.CommandTimeout; }
            set { _inner.CommandTimeout = value; }
        }

        public override CommandType CommandType
        {
            get { return _inner.CommandType; }
            set { _inner.CommandType = value; }
        }

        public override UpdateRowSource UpdatedRowSource
        {
            get { return _inner.UpdatedRowSource; }
            set { _inner.UpdatedRowSource = value; }
        }

        public override bool DesignTimeVisible { get; set; }

        protected override DbConnection DbConnection
        {
            get { return _connection; }
            set
            {
                _connection = (SqlCeConnection)value;
                _inner.Connection = _connection == null ? null : _connection.Inner;
            }
        }

        protected override DbTransaction DbTransaction
        {
            get { return _transaction; }
            set
            {
                _transaction = (SqlCeTransaction)value;
                _inner.Transaction = _transaction == null ? null : _transaction.Inner;
            }
        }

        protected override DbParameterCollection DbParameterCollection { get { return _inner.Parameters; } }

        protected override DbParameter CreateDbParameter() { return _inner.CreateParameter(); }

        public override void Cancel() { _inner.Cancel(); }
        public override void Prepare() { _inner.Prepare(); }
        public override int ExecuteNonQuery() { return _inner.ExecuteNonQuery(); }
        public override object ExecuteScalar() { return _inner.ExecuteScalar(); }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return new SqlCeDataReader(_inner.ExecuteReader(behavior));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
