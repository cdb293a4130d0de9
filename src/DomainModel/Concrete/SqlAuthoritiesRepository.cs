/*
 * Stores and removes authorities and the links that grant them to user names, through LINQ to SQL.
 * The constructor opens one DataContext and takes both tables from it, so the two tables share
 * change tracking. The two read properties and GetUserAuthorities return deferred queries that run
 * only when enumerated. Each write method queues inserts or deletes and then calls SubmitChanges
 * before returning. The delete methods remove the matching user links first and the authority rows
 * second, each in its own submit.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using DomainModel.Entities;
using DomainModel.Abstract;

namespace DomainModel.Concrete
{
    public class SqlAuthoritiesRepository : Repository, IAuthoritiesRepository
    {
        private Table<Authority> _authorities;
        private Table<UserAuthority> _userAuthorities;

        //构造函数
        public SqlAuthoritiesRepository(string connectionString) 
        {
            // Both tables come from this one context, so a SubmitChanges called through either
            // table's Context also writes anything queued on the other.
            var context = new DataContext(connectionString);
            _authorities = context.GetTable<Authority>();
            _userAuthorities = context.GetTable<UserAuthority>();
        }

        #region IAuthoritiesRepository Members
        
        //属性
        public IQueryable<Authority> Authorities
        {
            get { return _authorities; }
        }

        public IQueryable<UserAuthority> UserAuthorities
        {
            get { return _userAuthorities; }
        }

        //方法
        public void Save(Authority authority)
        {
            EnsureValid(authority, "Name");

            // An Id of 0 means the key has not been generated yet, so the row is inserted. Any
            // other Id is treated as an existing row and attached for update.
            if (authority.Id == 0)
                _authorities.InsertOnSubmit(authority);
            else
            {
                _authorities.Attach(authority);
                // KeepCurrentValues reloads the stored values as the original values and keeps the
                // in-memory edits as current ones. That gives the attached entity a baseline, so
                // SubmitChanges can build an update for it.
                _authorities.Context.Refresh(RefreshMode.KeepCurrentValues, authority);
            }

            _authorities.Context.SubmitChanges();
        }

        public void DeleteAuthority(int id)
        {
            // Links that point at this authority are deleted and submitted first, so no
            // UserAuthority row is left naming a removed Authority.
            var uas = from ua in _userAuthorities
                      where ua.AuthorityId == id
                      select ua;
            _userAuthorities.DeleteAllOnSubmit(uas);
            _userAuthorities.Context.SubmitChanges();

            var a = _authorities.Where(x => x.Id == id).FirstOrDefault();
            _authorities.DeleteOnSubmit(a);
            _authorities.Context.SubmitChanges();
        }

        public void DeleteArticleCategoryAuthorities(int articleCategoryId)
        {
            // Filtering through the Authority association selects links by a column of the related
            // authority row, not by a column of UserAuthority itself.
            var uas = from ua in _userAuthorities
                      where ua.Authority.ArticleCategoryId == articleCategoryId
                      select ua;
            _userAuthorities.DeleteAllOnSubmit(uas);
            _userAuthorities.Context.SubmitChanges();

            var a = from a2 in _authorities
                    where a2.ArticleCategoryId == articleCategoryId
                    select a2;
            _authorities.DeleteAllOnSubmit(a);
            _authorities.Context.SubmitChanges();
        }

        public void DeleteDepartmentAuthorities(int departmentId)
        {
            var uas = from ua in _userAuthorities
                      where ua.Authority.DepartmentId == departmentId
                      select ua;
            _userAuthorities.DeleteAllOnSubmit(uas);
            _userAuthorities.Context.SubmitChanges();

            var a = from a2 in _authorities
                    where a2.DepartmentId == departmentId
                    select a2;
            _authorities.DeleteAllOnSubmit(a);
            _authorities.Context.SubmitChanges();
        }

        public void DeleteUserAuthorities(int[] authorityIds)
        {
            // ToList loads every UserAuthority row into memory, so the join with the local id
            // array runs in LINQ to Objects. AuthorityId.Value requires each loaded row to have a
            // non-null AuthorityId.
            var uas = from ua in _userAuthorities.ToList()
                      join id in authorityIds on ua.AuthorityId.Value equals id
                      select ua;
            _userAuthorities.DeleteAllOnSubmit(uas);
            _userAuthorities.Context.SubmitChanges();
        }

        public IEnumerable<Authority> GetUserAuthorities(string username)
        {
            // The association projection yields the linked Authority of each row for this user
            // name. The query runs on enumeration.
            return from ua in _userAuthorities
                   where ua.UserName == username
                   select ua.Authority;
        }

        public void AddUserAuthority(string username, int authorityId)
        {
            _userAuthorities.InsertOnSubmit(new UserAuthority { UserName = username, AuthorityId = authorityId });
            _userAuthorities.Context.SubmitChanges();
        }

        public void AddUserAuthorities(string username, int[] authorityIds)
        {
            // A null array writes nothing. Duplicate ids each queue their own link row.
            if (authorityIds != null)
            {
                foreach (var id in authorityIds)
                    _userAuthorities.InsertOnSubmit(new UserAuthority { UserName = username, AuthorityId = id });
                _userAuthorities.Context.SubmitChanges();
            }
            
        }

        public void AddUserAuthorities(string username, string[] authorityIds)
        {
            if (authorityIds != null)
            {
                foreach (var id in authorityIds)
                    _userAuthorities.InsertOnSubmit(new UserAuthority { UserName = username, AuthorityId = int.Parse(id) });
                _userAuthorities.Context.SubmitChanges();
            }
        }

        public void ClearUserAuthorities(string username)
        {
            // Deletes every link for the user name in a single submit; the Authority rows
            // themselves stay.
            var uas = from ua in _userAuthorities
                      where ua.UserName == username
                      select ua;
            _userAuthorities.DeleteAllOnSubmit(uas);
            _userAuthorities.Context.SubmitChanges();
        }
        
        #endregion

        
    }
}
