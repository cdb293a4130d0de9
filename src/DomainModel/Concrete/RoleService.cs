/*
 * Hands role queries and changes to the ASP.NET default role provider, which is read once when the
 * service is created. Each single-user change is wrapped into one-element user and role arrays,
 * because the provider offers only batch add and remove methods.
 */
using System.Web.Security;
using DomainModel.Abstract;

namespace DomainModel.Concrete
{
	public class RoleService : IRoleService
	{
		private readonly RoleProvider _provider = Roles.Provider;

		#region IRoleService Members

		public string[] GetAllRoles()
		{
			return _provider.GetAllRoles();
		}

		public void AddUserToRole(string username, string roleName)
		{
			_provider.AddUsersToRoles(new[] { username }, new[] { roleName });
		}

		public void RemoveUserFromRole(string username, string roleName)
		{
			_provider.RemoveUsersFromRoles(new[] { username }, new[] { roleName });
		}

		public bool IsUserInRole(string username, string roleName)
		{
			return _provider.IsUserInRole(username, roleName);
		}

		public string[] GetUsersInRole(string roleName)
		{
			return _provider.GetUsersInRole(roleName);
		}

		public void CreateRole(string roleName)
		{
			_provider.CreateRole(roleName);
		}

		public bool DeleteRole(string roleName)
		{
			// Passing true asks the provider to refuse to delete a role that still has members,
			// rather than removing those members from it.
			return _provider.DeleteRole(roleName, true);
		}
		#endregion
	}
}
