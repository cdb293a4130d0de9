/*
 * Keeps a table of search keywords with a usage count for each. Add either inserts a keyword or
 * adds one to the count of its existing match. List returns the most-used keywords of one
 * SearchType.
 */
using System.Linq;
using System.Data.Linq;
using DomainModel.Entities;
using DomainModel.Abstract;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace DomainModel.Concrete
{
	public class SqlKeywordsRepository : Repository, IKeywordsRepository
	{
		private Table<Keyword> _keywords;

		public SqlKeywordsRepository(string connectionString)
		{
			DataContext context = new DataContext(connectionString);
			_keywords = context.GetTable<Keyword>();
		}

		public IQueryable<Keyword> Keywords
		{
			get { return _keywords; }
		}

		public void Add(string keyword, SearchType type)
		{
			// Names match after trimming both sides, so " flu" and "flu" are the same keyword. A
			// new keyword starts at Count 0, and each later Add raises it by 1.
			if (_keywords.Where(k => k.Name.Trim() == keyword.Trim()).Count() == 0)
			{
				_keywords.InsertOnSubmit(new Keyword { Name = keyword, Count = 0, Type = type });
			}
			else
			{
				Keyword kw = _keywords.Where(k => k.Name.Trim() == keyword.Trim()).FirstOrDefault();
				kw.Count++;
				_keywords.Context.Refresh(RefreshMode.KeepCurrentValues, kw);
			}
			_keywords.Context.SubmitChanges();
		}

		public void Delete(int id)
		{
			var keyword = _keywords.Where(k => k.Id == id).FirstOrDefault();
			_keywords.DeleteOnSubmit(keyword);
			_keywords.Context.SubmitChanges();
		}

		public IEnumerable<Keyword> List(int count, SearchType type)
		{
			var ks = _keywords.Where(k => k.Type == type).OrderByDescending(k => k.Count);
			// Take(count) keeps at most count rows of the highest counts, and ToList runs the
			// query now.
			return ks.Take(count).ToList();
		}
	}
}
