/*
 * Keeps links in one LINQ to SQL table. Each link is validated on Title, Url and Position,
 * inserted when its Id is 0 and otherwise attached and refreshed, then submitted at once.
 */
using System.Linq;
using System.Data.Linq;
using DomainModel.Abstract;
using DomainModel.Entities;

namespace DomainModel.Concrete
{
	public class SqlLinksRepository : Repository, ILinksRepository
	{
		private Table<Link> _links;

		public SqlLinksRepository(string connectionString)
		{
			var db = new DataContext(connectionString);
			_links = db.GetTable<Link>();
		}

		#region ILinksRepository Members

		public IQueryable<Link> Links
		{
			get { return _links; }
		}

		public void Save(Link link)
		{
			EnsureValid(link, "Title", "Url", "Position");
			if (link.Id == 0)
				_links.InsertOnSubmit(link);
			else
			{
				// Always attaches, so an edited link must not already be tracked by this
				// repository's context.
				_links.Attach(link);
				_links.Context.Refresh(RefreshMode.KeepCurrentValues, link);
			}
			_links.Context.SubmitChanges();
		}

		public void Delete(int id)
		{
			var link = _links.Where(l => l.Id == id).FirstOrDefault();
			_links.DeleteOnSubmit(link);
			_links.Context.SubmitChanges();
		}
		#endregion
	}
}
