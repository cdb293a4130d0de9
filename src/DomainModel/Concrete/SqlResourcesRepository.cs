/*
 * Stores uploaded files as rows of a LINQ to SQL table and saves each insert or delete at once.
 * Upload hands the resource and its Name column to the base class's EnsureValid before inserting.
 * Download gives null for an unknown id.
 */
using System.Linq;
using System.Data.Linq;
using DomainModel.Abstract;
using DomainModel.Entities;

namespace DomainModel.Concrete
{
	public class SqlResourcesRepository : Repository, IResourcesRepository
	{
		private Table<Resource> _resources;

		public SqlResourcesRepository(string connectionString)
		{
			var db = new DataContext(connectionString);
			_resources = db.GetTable<Resource>();
		}

		#region IResourcesRepository Members

		public IQueryable<Resource> Resources
		{
			get { return _resources; }
		}

		public void Upload(Resource resource)
		{
			EnsureValid(resource, "Name");
			_resources.InsertOnSubmit(resource);
			_resources.Context.SubmitChanges();
		}

		public Resource Download(int id)
		{
			return _resources.Where(r => r.Id == id).FirstOrDefault();
		}

		public void Delete(int id)
		{
			var resource = _resources.Where(r => r.Id == id).FirstOrDefault();
			// An unknown id leaves resource null, which DeleteOnSubmit rejects with an
			// ArgumentNullException.
			_resources.DeleteOnSubmit(resource);
			_resources.Context.SubmitChanges();
		}
		#endregion
	}
}
