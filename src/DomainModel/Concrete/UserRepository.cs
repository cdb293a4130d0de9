/*
 * Provides a shared validation base for the repositories and a user repository that merges three
 * sources into one UserInfo per user. Those sources are the membership account, the profile and
 * the authorities, each from an injected service. Users loads every membership user and makes two
 * further lookups for each one. It builds the list in memory before returning it as a queryable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DomainModel.Abstract;
using System.Web.Security;
using DomainModel.Entities;
using System.ComponentModel;
namespace DomainModel.Concrete
{
	public abstract class Repository
	{
		protected static void EnsureValid(IDataErrorInfo validatable, params string[] properties)
		{
			// The IDataErrorInfo indexer returns a message for an invalid property and null for a
			// valid one. Any non-null result for a listed property aborts the save with an
			// exception.
			if (properties.Any(x => validatable[x] != null))
				throw new InvalidOperationException("The object is invalid.");
		}
	}
	public class SqlUsersRepository : Repository, IUsersRepository
	{
		private IMembershipService _membership;
		private IRoleService _role;
		private IAuthoritiesRepository _authoritiesRepository;
		private IUserProfilesRepository _profilesRepository;

		public SqlUsersRepository(IMembershipService membership, IRoleService role, IAuthoritiesRepository authoritiesRepository, IUserProfilesRepository profilesRepository)
		{
			_membership = membership;
			_role = role;
			_authoritiesRepository = authoritiesRepository;
			_profilesRepository = profilesRepository;
		}
		#region IUsersRepository Members

		public IQueryable<UserInfo> Users
		{
			get
			{
				int totalCount;
				// Page 0 with size int.MaxValue requests all users in one page, and totalCount is
				// not used afterwards.
				var users = _membership.GetAllUsers(0, int.MaxValue, out totalCount).Cast<MembershipUser>();
				List<UserInfo> infos = new List<UserInfo>();
				foreach (var u in users)
				{
					infos.Add(new UserInfo
					{
						Account = u,
						Profile = _profilesRepository.GetProfile(u.UserName),
						Authorities = _authoritiesRepository.GetUserAuthorities(u.UserName)
					});
				}
				return infos.AsQueryable();
			}
		}

		public UserInfo GetUser(string username)
		{
			return new UserInfo
			{
				Account = _membership.GetUser(username),
				Profile = _profilesRepository.GetProfile(username),
				Authorities = _authoritiesRepository.GetUserAuthorities(username)
			};
		}

		#endregion
	}
}
