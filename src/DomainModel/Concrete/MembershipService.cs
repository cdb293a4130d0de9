/*
 * Forwards each IMembershipService call to the membership provider configured for the application,
 * adding only the fixed arguments the interface leaves out.
 */
using System.Web.Security;
using DomainModel.Abstract;

namespace DomainModel.Concrete
{
	public class MembershipService : IMembershipService
	{
		/// <summary>
		/// Read once, when the service is created; Membership.Provider is the default provider
		/// named in the configuration.
		/// </summary>
		private readonly MembershipProvider _provider = Membership.Provider;

		#region IMembershipService Members

		public int MinPasswordLength
		{
			get { return _provider.MinRequiredPasswordLength; }
		}

		public bool ValidateUser(string username, string password)
		{
			return _provider.ValidateUser(username, password);
		}

		public MembershipCreateStatus CreateUser(string username, string password)
		{
			MembershipCreateStatus status;
			// Email, password question, answer and provider key are null, and the account is
			// approved at once. Failures come back in status, such as DuplicateUserName for a name
			// already taken.
			_provider.CreateUser(username, password, null, null, null, true, null, out status);
			return status;
		}

		public bool ChangePassword(string username, string oldPassword, string newPassword)
		{
			// true marks the user as online while fetching it; GetUser below passes false and does
			// not.
			var user = _provider.GetUser(username, true);
			return user.ChangePassword(oldPassword, newPassword);
		}

		public MembershipUserCollection GetAllUsers(int pageIndex, int pageSize, out int totalRecords)
		{
			return _provider.GetAllUsers(pageIndex, pageSize, out totalRecords);
		}

		public MembershipUser GetUser(string username)
		{
			return _provider.GetUser(username, false);
		}

		public bool DeleteUser(string username, bool deleteAllRelatedData)
		{
			return _provider.DeleteUser(username, deleteAllRelatedData);
		}

		public int GetNumberOfUsersOnline()
		{
			return _provider.GetNumberOfUsersOnline();
		}
		#endregion
	}
}
