/*
 * Keeps name/value settings in a LINQ to SQL table, exposed both as a query and through an indexer
 * keyed by name. Reading a name with no row gives null. Writing a name changes the first matching
 * row, or inserts a new row if none matches, and saves at once.
 */
using System.Linq;
using System.Data.Linq;
using DomainModel.Abstract;
using DomainModel.Entities;

namespace DomainModel.Concrete
{
	public class SqlConfigurationsRepository : Repository, IConfigurationsRepository
	{
		private Table<Configuration> _configurations;

		public SqlConfigurationsRepository(string connectionString)
		{
			var db = new DataContext(connectionString);
			_configurations = db.GetTable<Configuration>();
		}

		#region IConfigurationsRepository Members

		public IQueryable<Configuration> Configurations
		{
			get { return _configurations; }
		}

		public string this[string name]
		{
			get
			{
				var configuration = _configurations.Where(c => c.Name == name).FirstOrDefault();
				return configuration == null ? null : configuration.Value;
			}
			set
			{
				var configuration = _configurations.Where(c => c.Name == name).FirstOrDefault();
				if (configuration == null)
					_configurations.InsertOnSubmit(new Configuration { Name = name, Value = value });
				else
					configuration.Value = value;
				// Submitting through the table's context also saves any other pending change on
				// the DataContext made in the constructor.
				_configurations.Context.SubmitChanges();
			}
		}
		#endregion
	}
}
