/*
 * Role management contract working on plain role names and usernames as strings rather than
 * entities.
 */
namespace DomainModel.Abstract {
    public interface IRoleService {
        string[] GetAllRoles();
        void AddUserToRole(string username, string roleName);
        void RemoveUserFromRole(string username, string roleName);
        bool IsUserInRole(string username, string roleName);
        string[] GetUsersInRole(string roleName);
        void CreateRole(string roleName);
        /// <summary>
        /// Unlike CreateRole, deletion reports its result as a bool.
        /// </summary>
        bool DeleteRole(string roleName);
    }
}
