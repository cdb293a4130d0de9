/*
 * Reads and writes Position rows through a LINQ to SQL table. Save inserts when Id is 0 and
 * otherwise updates, optionally attaching the object first. Delete looks the row up by id and
 * removes it, and each write submits immediately.
 */
using System.Linq;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using DomainModel.Abstract;
using DomainModel.Entities;

namespace DomainModel.Concrete
{
    public class SqlPositionsRepository : Repository, IPositionsRepository
    {
        private Table<Position> _positions;
        public SqlPositionsRepository(string connectionString)
        {
            var db = new DataContext(connectionString);
            _positions = db.GetTable<Position>();
        }

        #region IPositionsRepository Members

        public IQueryable<Position> Positions
        {
            get { return _positions; }
        }

        public void Save(Position position, bool attach)
        {
            // Runs before any change is queued, with Name as the property to check.
            EnsureValid(position, "Name");
            if (position.Id == 0)
            {
                _positions.InsertOnSubmit(position);
            }
            else 
            {
                if(attach)
                    _positions.Attach(position);
                // Reloads the stored values as originals while keeping the object's current
                // values, so SubmitChanges sends them as an update even for a freshly attached
                // object.
                _positions.Context.Refresh(RefreshMode.KeepCurrentValues, position);
            }
            _positions.Context.SubmitChanges();
        }

        public void Delete(int id)
        {
            var position = _positions.Where(p => p.Id == id).FirstOrDefault();
            _positions.DeleteOnSubmit(position);
            _positions.Context.SubmitChanges();
        }
        #endregion
    }
}
