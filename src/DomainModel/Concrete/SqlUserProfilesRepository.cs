/*
 * Reads and writes user profiles in a SQL database through LINQ to SQL, looking them up by Id or
 * by user name. Saves, deletes and score changes submit immediately. Both delete overloads do
 * nothing when no profile matches.
 */
using System.Linq;
using DomainModel.Abstract;
using System.Data.Linq;
using DomainModel.Entities;

namespace DomainModel.Concrete
{
	public class SqlUserProfilesRepository:Repository, IUserProfilesRepository
	{
		private Table<UserProfile> _profiles;
		public SqlUserProfilesRepository(string connectionString)
		{
			var db = new DataContext(connectionString);
			_profiles = db.GetTable<UserProfile>();
		}
		#region IUserProfilesRepository Members

		public IQueryable<UserProfile> Profiles
		{
			get { return _profiles; }
		}

		public UserProfile GetProfile(string username)
		{
			return _profiles.Where(u => u.UserName == username).FirstOrDefault();
		}

		public void Save(UserProfile profile)
		{
			// Id 0 means a new profile to insert. Otherwise the in-memory values are kept over the
			// database copy and written as an update.
			if (profile.Id == 0)
			{
				_profiles.InsertOnSubmit(profile);
			}
			else
			{
				_profiles.Context.Refresh(RefreshMode.KeepCurrentValues, profile);
			}
			_profiles.Context.SubmitChanges();
		}

		public void Delete(int id)
		{
			var found = _profiles.Where(p => p.Id == id).FirstOrDefault();
			if (found != null)
			{
				_profiles.DeleteOnSubmit(found);
				_profiles.Context.SubmitChanges();
			}
		}
		public void Delete(string username)
		{
			var found = _profiles.Where(p => p.UserName == username).FirstOrDefault();
			if (found != null)
			{
				_profiles.DeleteOnSubmit(found);
				_profiles.Context.SubmitChanges();
			}
		}

		public void IncreaseScore(string username, int score)
		{
			// The score is added to the stored value, so a negative score lowers it. For example,
			// Score 10 with score 5 saves 15.
			var user=_profiles.Where(p=>p.UserName==username).FirstOrDefault();
			user.Score=user.Score+score;
			_profiles.Context.SubmitChanges();
		}
		#endregion
	}
}
