/*
 * Reads and writes PhysicalExaminationDetail rows through a LINQ to SQL table. Save inserts or
 * updates one detail, Delete removes one by id, and DeleteByRecordId removes all details of one
 * record. Each call submits its changes at once.
 */
using System.Linq;
using System.Data.Linq;
using DomainModel.Abstract;
using DomainModel.Entities;

namespace DomainModel.Concrete
{
    public class SqlPhysicalExaminationDetailsRepository : Repository, IPhysicalExaminationDetailsRepository
    {
        private Table<PhysicalExaminationDetail> _items;

        public SqlPhysicalExaminationDetailsRepository(string connectionString)
        {
            var db = new DataContext(connectionString);
            _items = db.GetTable<PhysicalExaminationDetail>();
        }

        #region IPhysicalExaminationDetailsRepository Members

        public IQueryable<PhysicalExaminationDetail> Items
        {
            get { return _items; }
        }

        public void Save(PhysicalExaminationDetail item, bool attach)
        {
            EnsureValid(item, "ItemValue");
            // Id 0 means the row is not stored yet, because the key is generated by the database
            // and synced back on insert.
            if (item.Id == 0)
            {
                _items.InsertOnSubmit(item);
            }
            else
            {
                // Attach is for an object this context does not track yet, and attaching one it
                // already tracks throws. Pass false for objects loaded through Items.
                if (attach)
                    _items.Attach(item);
                // 刷新但不回滚修改的内容
                _items.Context.Refresh(RefreshMode.KeepCurrentValues, item);
            }
            _items.Context.SubmitChanges();
        }

        public void Delete(int id)
        {
            var item = _items.Where(a => a.Id == id).FirstOrDefault();
            _items.DeleteOnSubmit(item);
            _items.Context.SubmitChanges();
        }

        public void DeleteByRecordId(int recordId)
        {
            // ToList loads the matching rows so each can be marked for deletion. An unknown record
            // id gives an empty list, and the submit then changes nothing.
            var detailsToDelete = _items.Where(d => d.RecordId == recordId).ToList();
            _items.DeleteAllOnSubmit(detailsToDelete);
            _items.Context.SubmitChanges();
        }
        #endregion
    }
}
