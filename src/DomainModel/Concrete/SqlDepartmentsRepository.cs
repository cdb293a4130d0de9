/*
 * Stores and removes Department rows through LINQ to SQL, with one DataContext per repository
 * whose Department table also serves as the Departments query. Save and Delete each queue one
 * change and submit it at once. Save first calls the inherited EnsureValid for the Name column.
 */
using System.Linq;
using System.Data.Linq;
using DomainModel.Entities;
using DomainModel.Abstract;
using System.Data.SqlClient;

namespace DomainModel.Concrete
{
	public class SqlDepartmentsRepository : Repository, IDepartmentsRepository
	{
		private Table<Department> _departments;

		public SqlDepartmentsRepository(string connectionString)
		{
			DataContext context = new DataContext(connectionString);
			_departments = context.GetTable<Department>();
		}

		public IQueryable<Department> Departments
		{
			get { return _departments; }
		}

		public void Save(Department department, bool attach)
		{
			EnsureValid(department, "Name");
			// Id 0 marks a department not yet inserted; any other Id is treated as an existing
			// row.
			if (department.Id == 0)
			{
				_departments.InsertOnSubmit(department);
			}
			else
			{
				if (attach)
				{
					_departments.Attach(department);
				}
				// KeepCurrentValues reloads the stored row but keeps the entity's own values as
				// pending changes, so SubmitChanges writes them back.
				_departments.Context.Refresh(RefreshMode.KeepCurrentValues, department);
			}
			_departments.Context.SubmitChanges();
		}

		public void Delete(int id)
		{
			var department = _departments.Where(d => d.Id == id).FirstOrDefault();
			_departments.DeleteOnSubmit(department);
			_departments.Context.SubmitChanges();
		}
	}
}
