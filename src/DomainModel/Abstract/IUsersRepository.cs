/*
 * Read-only access to UserInfo entries, queryable or looked up by username.
 */
using System.Linq;
using DomainModel.Entities;

namespace DomainModel.Abstract {
    public interface IUsersRepository {
        IQueryable<UserInfo> Users { get; }
        UserInfo GetUser(string username);
    }
}
