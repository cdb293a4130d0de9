/*
 * Declares storage operations for authorities and for their assignment to users by user name. It
 * also covers bulk removal of the authorities tied to one article category or one department.
 */
using System.Collections.Generic;
using System.Linq;
using DomainModel.Entities;

namespace DomainModel.Abstract
{
    public interface IAuthoritiesRepository
    {
        IQueryable<Authority> Authorities { get; }
        IQueryable<UserAuthority> UserAuthorities { get; }
        void Save(Authority authority);
        void DeleteAuthority(int id);
        void DeleteArticleCategoryAuthorities(int articleCategoryId);
        void DeleteDepartmentAuthorities(int departmentId);
        /// <summary>
        /// Works on authority ids alone, while ClearUserAuthorities works on a user name.
        /// </summary>
        void DeleteUserAuthorities(int[] authorityIds);

        IEnumerable<Authority> GetUserAuthorities(string username);
        void AddUserAuthority(string username, int authorityId);
        void AddUserAuthorities(string username, int[] authorityIds);
        /// <summary>
        /// Same as the int[] overload, except that the authority ids arrive as strings.
        /// </summary>
        void AddUserAuthorities(string username, string[] authorityIds);
        void ClearUserAuthorities(string username);
    }
}
