/*
 * Drives MembershipService and RoleService over the providers named in the test configuration, and
 * joins accounts with the profiles and authorities in the test database. Account and role data
 * live wherever those providers keep them. Profiles and authorities go through repositories given
 * the connection string from TestDatabase.Create.
 */
using System.Linq;
using System.Web.Security;
using DomainModel.Concrete;
using DomainModel.Entities;
using Xunit;

namespace DomainModel.Tests
{
    // On the database file that the test config's membership and role providers name.
    public class MembershipTests
    {
        private readonly string _db = TestDatabase.Create("Membership");

        [Fact]
        public void AccountsAreCreatedValidatedChangedListedAndDeleted()
        {
            var membership = new MembershipService();
            // 6 is the minimum password length set on the configured provider.
            Assert.Equal(6, membership.MinPasswordLength);
            Assert.Equal(MembershipCreateStatus.Success, membership.CreateUser("zhang", "secret1"));
            // A name already taken gives DuplicateUserName as a status, not an exception, and the
            // first password stays valid.
            Assert.Equal(MembershipCreateStatus.DuplicateUserName, membership.CreateUser("zhang", "secret2"));
            Assert.Equal(MembershipCreateStatus.Success, membership.CreateUser("li", "secret3"));
            Assert.True(membership.ValidateUser("zhang", "secret1"));
            Assert.False(membership.ValidateUser("zhang", "secret2"));

            // The old password must match; afterwards only the new one validates.
            Assert.True(membership.ChangePassword("zhang", "secret1", "changed1"));
            Assert.False(membership.ValidateUser("zhang", "secret1"));
            Assert.True(membership.ValidateUser("zhang", "changed1"));

            int total;
            // Page 0 of size 1 holds one user, while total counts both accounts: 2.
            Assert.Single(membership.GetAllUsers(0, 1, out total));
            Assert.Equal(2, total);
            Assert.True(membership.DeleteUser("li", true));
            // After deletion GetUser gives null rather than throwing.
            Assert.Null(membership.GetUser("li"));
            Assert.Equal("zhang", membership.GetUser("zhang").UserName);
        }

        [Fact]
        public void UsersAreAddedToRolesAndRemoved()
        {
            var roles = new RoleService();
            roles.CreateRole("编辑");
            roles.CreateRole("管理员");
            roles.AddUserToRole("zhang", "编辑");
            Assert.True(roles.IsUserInRole("zhang", "编辑"));
            Assert.False(roles.IsUserInRole("zhang", "管理员"));
            Assert.Equal(new[] { "zhang" }, roles.GetUsersInRole("编辑"));

            // Removing the only member empties the role before it is deleted.
            roles.RemoveUserFromRole("zhang", "编辑");
            Assert.Empty(roles.GetUsersInRole("编辑"));
            Assert.True(roles.DeleteRole("编辑"));
            Assert.Equal(new[] { "管理员" }, roles.GetAllRoles());
        }

        [Fact]
        public void UsersJoinAccountProfileAndAuthorities()
        {
            var membership = new MembershipService();
            var profiles = new SqlUserProfilesRepository(_db);
            var authorities = new SqlAuthoritiesRepository(_db);
            // For each name, the account, the profile and the authority link all use the same user
            // name, which is what SqlUsersRepository joins on.
            foreach (var name in new[] { "zhang", "li" })
            {
                membership.CreateUser(name, "secret1");
                profiles.Save(new UserProfile { UserName = name, Name = name + "-profile" });
                var authority = new Authority { Name = name + "-authority" };
                authorities.Save(authority);
                // authority.Id is only known after Save stores the authority.
                authorities.AddUserAuthority(name, authority.Id);
            }

            var users = new SqlUsersRepository(membership, new RoleService(), authorities, profiles);
            // Each user pairs its account with its own profile and with only its own authority.
            var li = users.Users.Single(u => u.Account.UserName == "li");
            Assert.Equal(2, users.Users.Count());
            Assert.Equal("li-profile", li.Profile.Name);
            Assert.Equal(new[] { "li-authority" }, li.Authorities.Select(a => a.Name));
            var zhang = users.GetUser("zhang");
            Assert.Equal("zhang", zhang.Account.UserName);
            Assert.Equal("zhang-profile", zhang.Profile.Name);
            Assert.Equal(new[] { "zhang-authority" }, zhang.Authorities.Select(a => a.Name));
        }
    }
}
