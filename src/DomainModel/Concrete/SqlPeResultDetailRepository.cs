/*
 * Exposes the PeResultDetails table as a query source through a LINQ to SQL DataContext built from
 * the connection string.
 */
using System.Linq;
using System.Data.Linq;
using DomainModel.Abstract;
using DomainModel.Entities;

namespace DomainModel.Concrete
{
    public class SqlPeResultDetailRepository : Repository, IPeResultDetailRepository
    {
        private Table<PeResultDetail> _details;

        public SqlPeResultDetailRepository(string connectionString)
        {
            var db = new DataContext(connectionString);
            _details = db.GetTable<PeResultDetail>();
        }

        #region IPeResultDetailRepository Members

        public IQueryable<PeResultDetail> Items
        {
            // The table is returned as is, so callers' LINQ queries are translated to SQL and run
            // only when enumerated.
            get { return _details; }
        }

        #endregion
    }
}
