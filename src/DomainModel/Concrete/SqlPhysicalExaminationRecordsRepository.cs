/*
 * Saves and deletes physical examination records through a LINQ to SQL table owned by a private
 * DataContext. Save calls the inherited EnsureValid for ExaminationDate before choosing between
 * insert and update, and both methods submit right away.
 */
using System.Linq;
using System.Data.Linq;
using DomainModel.Entities;
using DomainModel.Abstract;
using System.Data.SqlClient;

namespace DomainModel.Concrete
{
	public class SqlPhysicalExaminationRecordsRepository : Repository, IPhysicalExaminationRecordsRepository
	{
		private Table<PhysicalExaminationRecord> _records;

		public SqlPhysicalExaminationRecordsRepository(string connectionString)
		{
			DataContext context = new DataContext(connectionString);
			_records = context.GetTable<PhysicalExaminationRecord>();
		}

		public IQueryable<PhysicalExaminationRecord> Records
		{
			get { return _records; }
		}

		public void Save(PhysicalExaminationRecord item, bool attach)
		{
			EnsureValid(item, "ExaminationDate");
			// Id 0 means an unsaved record. Otherwise the record is attached if asked, then
			// refreshed with KeepCurrentValues so its current values are written.
			if (item.Id == 0)
			{
				_records.InsertOnSubmit(item);
			}
			else
			{
				if (attach)
				{
					_records.Attach(item);
				}
				_records.Context.Refresh(RefreshMode.KeepCurrentValues, item);
			}
			_records.Context.SubmitChanges();
		}

		public void Delete(int id)
		{
			var record = _records.Where(a => a.Id == id).FirstOrDefault();
			_records.DeleteOnSubmit(record);
			_records.Context.SubmitChanges();
		}
	}
}
