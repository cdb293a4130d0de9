/*
 * Membership contract built on System.Web.Security types, covering login checks, user creation,
 * password changes, paged listing, lookup, deletion and an online count.
 */
using System.Web.Security;

namespace DomainModel.Abstract {
    public interface IMembershipService {
        int MinPasswordLength { get; }
        bool ValidateUser(string username, string password);
        /// <summary>
        /// Reports the outcome as a MembershipCreateStatus value rather than a bool.
        /// </summary>
        MembershipCreateStatus CreateUser(string username, string password);
        bool ChangePassword(string username, string oldPassword, string newPassword);
        MembershipUserCollection GetAllUsers(int pageIndex, int pageSize, out int totalRecords);
        MembershipUser GetUser(string username);
        bool DeleteUser(string username, bool deleteAllRelatedData);
        int GetNumberOfUsersOnline();
    }
}
