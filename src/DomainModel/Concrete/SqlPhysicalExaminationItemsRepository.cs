/*
 * Stores physical examination items in a SQL database through LINQ to SQL. It exposes the table
 * for queries, and its save and delete operations submit their changes at once.
 */
using System.Linq;
using System.Data.Linq;
using DomainModel.Entities;
using DomainModel.Abstract;

namespace DomainModel.Concrete
{
	public class SqlPhysicalExaminationItemsRepository: Repository,IPhysicalExaminationItemsRepository
	{
		private Table<PhysicalExaminationItem> _items;

		public SqlPhysicalExaminationItemsRepository(string connectionString)
		{
			var db = new DataContext(connectionString);
			_items = db.GetTable<PhysicalExaminationItem>();
		}

		#region IPhysicalExaminationItemsRepository Members

		public IQueryable<PhysicalExaminationItem> Items
		{

			get { return _items; }
		}

		public void Save(PhysicalExaminationItem item, bool attach)
		{
			EnsureValid(item, "Name","Categories");
			// An Id of 0 marks a new row to insert. Any other Id is an existing row, whose
			// in-memory values are kept over the database copy and written as an update.
			if (item.Id == 0)
			{
				_items.InsertOnSubmit(item);
			}
			else
			{
				if (attach)
				{
					// Attach is needed when the item came from outside this context.
					_items.Attach(item);
				}
				_items.Context.Refresh(RefreshMode.KeepCurrentValues, item);
			}
			_items.Context.SubmitChanges();
		}

		public void Delete(int id)
		{
			var item = _items.Where(i => i.Id == id).FirstOrDefault();
			_items.DeleteOnSubmit(item);
			_items.Context.SubmitChanges();
		}
		#endregion
	}
}
