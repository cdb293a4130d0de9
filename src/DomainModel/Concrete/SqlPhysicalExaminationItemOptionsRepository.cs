/*
 * Exposes the PhysicalExaminationItemOptions table as a query source through a LINQ to SQL
 * DataContext built from the connection string.
 */
using System.Linq;
using System.Data.Linq;
using DomainModel.Abstract;
using DomainModel.Entities;

namespace DomainModel.Concrete
{
    public class SqlPhysicalExaminationItemOptionsRepository : Repository, IPhysicalExaminationItemOptionsRepository
    {
        private Table<PhysicalExaminationItemOption> _options;

        public SqlPhysicalExaminationItemOptionsRepository(string connectionString)
        {
            var db = new DataContext(connectionString);
            _options = db.GetTable<PhysicalExaminationItemOption>();
        }

        #region IPhysicalExaminationItemOptionsRepository Members

        public IQueryable<PhysicalExaminationItemOption> Options
        {
            // The table itself is returned, so callers can filter and project in LINQ and the work
            // is translated to SQL on enumeration.
            get { return _options; }
        }

        #endregion
    }
}
