using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using DomainModel.Entities;
using DomainModel.Abstract;

namespace DomainModel.Concrete
{
    // Provides access to physical examination results in the SQL database
    public class SqlPhysicalExaminationResultsRepository : Repository, IPhysicalExaminationResultsRepository
    {
        // The table of physical examination results
        
        private Table<PhysicalExaminationResult> _items;

        // Create a new repository and connect this repository to the table in the database
        public SqlPhysicalExaminationResultsRepository(string connectionString)
        {
            // Setup our data context
            DataContext dc = new DataContext(connectionString);
            
            // Wire up the table
            _items = dc.GetTable<PhysicalExaminationResult>();
        }

        // Gets a list of physical examination results.
        public IQueryable<PhysicalExaminationResult> Items
        {
            // Returns the live table, so queries built on it run in the database when enumerated,
            // and the entities they yield are tracked by the same DataContext that Save and Delete
            // submit through.
            get { return _items; }
        }

        // Saves a physical examination result.
        public void Save(PhysicalExaminationResult item, bool attach)
        {
            // Validate the physical examination result
            EnsureValid(item, "ItemValue");

            // Determine if this is an insert or update.
            if (item.Id == 0)
            {
                // This is a new item, so do an insert.
                _items.InsertOnSubmit(item);
            }
            else
            {
                // This is a disconnected item, so attach it.
                if (attach)
                    _items.Attach(item);

                // Refresh conflicting data and save again.
                _items.Context.Refresh(RefreshMode.KeepCurrentValues, item);
            }

            // Submit the changes to the database.
            _items.Context.SubmitChanges();
        }

        // Deletes a physical examination result.
        public void Delete(int id)
        {
            // Retrieve the specified physical examination result.
            PhysicalExaminationResult item = _items.Where(a => a.Id == id).FirstOrDefault();

            // Delete it
            _items.DeleteOnSubmit(item);

            // Commit the changes to the database
            _items.Context.SubmitChanges();
        }

        // Deletes physical examination results in a physical examination record.
        public void DeleteByRecordId(int recordId)
        {
            // ToList runs the query first; if no row has this RecordId the list is empty and
            // nothing is deleted.
            IList<PhysicalExaminationResult> results = _items.Where(d => d.RecordId == recordId).ToList();

            _items.DeleteAllOnSubmit(results);

            // All matching rows are removed in one SubmitChanges call, which LINQ to SQL wraps in
            // a transaction when none is open.
            _items.Context.SubmitChanges();
        }
    }
}
