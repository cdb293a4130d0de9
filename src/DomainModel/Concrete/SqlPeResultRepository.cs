/*
 * Exposes the PeResults table as a query source through a LINQ to SQL DataContext built from the
 * connection string.
 */
using System.Linq;
using System.Data.Linq;
using DomainModel.Abstract;
using DomainModel.Entities;

namespace DomainModel.Concrete
{
    public class SqlPeResultRepository : Repository, IPeResultRepository
    {
        private Table<PeResult> _results;

        public SqlPeResultRepository(string connectionString)
        {
            var db = new DataContext(connectionString);
            _results = db.GetTable<PeResult>();
        }

        #region IPeResultRepository Members

        public IQueryable<PeResult> Items
        {
            // Returned directly, so filters written by callers run in the database when the query
            // is enumerated.
            get { return _results; }
        }

        #endregion
    }
}
