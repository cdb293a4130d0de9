/*
 * Checks the user profile and authority repositories and the string-driven ordering helpers
 * against a database file recreated for each test. Departments saved through a helper, and an
 * article category inserted directly through a LINQ to SQL DataContext, supply the foreign keys
 * that profiles and authorities point to. Reads use new repository instances, so the asserts see
 * stored rows, and the authority test runs a fixed sequence in which each removal step changes the
 * names later asserts expect.
 */
using System;
using System.Linq;
using DomainModel.Concrete;
using DomainModel.Entities;
using Xunit;

namespace DomainModel.Tests
{
    public class UserProfilesAndAuthoritiesTests
    {
        private readonly string _db = TestDatabase.Create("UserProfilesAndAuthorities");

        /// <summary>
        /// Returns the department with the Id its save filled in, for use as a foreign key.
        /// </summary>
        private Department SaveDepartment(string name)
        {
            var department = new Department { Name = name };
            new SqlDepartmentsRepository(_db).Save(department, false);
            return department;
        }

        [Fact]
        public void ProfilesAreSavedEditedScoredAndDeleted()
        {
            var department = SaveDepartment("办公室");
            var profiles = new SqlUserProfilesRepository(_db);
            var zhang = new UserProfile { UserName = "zhang", Name = "张三", Score = 10, DepartmentId = department.Id };
            profiles.Save(zhang);
            profiles.Save(new UserProfile { UserName = "li", Name = "李四", Score = 0 });
            Assert.True(zhang.Id > 0);

            // Saving a profile read back updates the existing row; IncreaseScore then adds 5 to
            // the stored 10, so 15 is expected.
            var profile = profiles.GetProfile("zhang");
            profile.Tel = "12345";
            profiles.Save(profile);
            profiles.IncreaseScore("zhang", 5);

            var read = new SqlUserProfilesRepository(_db).GetProfile("zhang");
            Assert.Equal("12345", read.Tel);
            Assert.Equal(15, read.Score);
            Assert.Equal("办公室", read.Department.Name);
            Assert.Null(profiles.GetProfile("nobody"));

            // Profiles can be removed by Id or by user name, and an unknown name passes without an
            // exception.
            profiles.Delete(zhang.Id);
            profiles.Delete("li");
            profiles.Delete("nobody");
            Assert.Empty(new SqlUserProfilesRepository(_db).Profiles);
        }

        [Fact]
        public void AuthoritiesAreGrantedListedAndRemoved()
        {
            var department = SaveDepartment("政治处");
            var category = new ArticleCategory { Name = "通知公告" };
            var context = new System.Data.Linq.DataContext(_db);
            context.GetTable<ArticleCategory>().InsertOnSubmit(category);
            context.SubmitChanges();

            var authorities = new SqlAuthoritiesRepository(_db);
            Assert.Throws<InvalidOperationException>(() => authorities.Save(new Authority { DepartmentId = department.Id }));
            var publish = new Authority { Name = "发布通知", ArticleCategoryId = category.Id };
            var review = new Authority { Name = "审核通知", ArticleCategoryId = category.Id };
            var manage = new Authority { Name = "管理科室", DepartmentId = department.Id };
            var other = new Authority { Name = "其他" };
            foreach (var authority in new[] { publish, review, manage, other })
                authorities.Save(authority);

            // Ids may be ints or strings and a null array is accepted; zhang ends with publish,
            // manage and other, li with review, other and manage.
            authorities.AddUserAuthorities("zhang", new[] { publish.Id, manage.Id });
            authorities.AddUserAuthorities("zhang", new[] { other.Id.ToString() });
            authorities.AddUserAuthority("li", review.Id);
            authorities.AddUserAuthorities("li", new[] { other.Id, manage.Id });
            authorities.AddUserAuthorities("wang", (int[])null);
            Func<string, string[]> namesOf = user => new SqlAuthoritiesRepository(_db).GetUserAuthorities(user).Select(a => a.Name).OrderBy(n => n).ToArray();
            Assert.Equal(new[] { "其他", "发布通知", "管理科室" }, namesOf("zhang"));
            Assert.Equal("政治处", new SqlAuthoritiesRepository(_db).GetUserAuthorities("li").Single(a => a.Name == "管理科室").Department.Name);

            // Only the user links for the given authority ids are dropped, for all users; the
            // authority itself remains, as the Authorities check below shows.
            authorities.DeleteUserAuthorities(new[] { other.Id });
            Assert.Equal(new[] { "发布通知", "管理科室" }, namesOf("zhang"));
            // Deleting by department or article category removes the matching authorities and
            // their links, so li loses review and manage.
            authorities.DeleteDepartmentAuthorities(department.Id);
            Assert.Equal(new[] { "发布通知" }, namesOf("zhang"));
            authorities.DeleteArticleCategoryAuthorities(category.Id);
            Assert.Empty(namesOf("zhang"));
            Assert.Empty(namesOf("li"));
            Assert.Equal(new[] { "其他" }, new SqlAuthoritiesRepository(_db).Authorities.Select(a => a.Name));

            authorities.AddUserAuthority("li", other.Id);
            authorities.AddUserAuthority("zhang", other.Id);
            // Only li's links go; DeleteAuthority then removes the authority together with zhang's
            // remaining link.
            authorities.ClearUserAuthorities("li");
            Assert.Equal("zhang", new SqlAuthoritiesRepository(_db).UserAuthorities.Single().UserName);
            authorities.DeleteAuthority(other.Id);
            Assert.Empty(new SqlAuthoritiesRepository(_db).UserAuthorities);
            Assert.Empty(new SqlAuthoritiesRepository(_db).Authorities);
        }

        [Fact]
        public void QueriesAreSortedByColumnNameAndPath()
        {
            var profiles = new SqlUserProfilesRepository(_db);
            var office = SaveDepartment("办公室");
            var police = SaveDepartment("警务处");
            profiles.Save(new UserProfile { UserName = "a", Name = "甲", Score = 3, DepartmentId = office.Id });
            profiles.Save(new UserProfile { UserName = "b", Name = "乙", Score = 1, DepartmentId = police.Id });
            profiles.Save(new UserProfile { UserName = "c", Name = "丙", Score = 2, DepartmentId = office.Id });

            // Scores are a=3, b=1, c=2, so ascending gives b, c, a and descending a, c, b.
            Assert.Equal(new[] { "b", "c", "a" }, profiles.Profiles.OrderBy("Score", "Ascending").Select(p => p.UserName));
            Assert.Equal(new[] { "a", "c", "b" }, profiles.Profiles.OrderBy("Score", "Descending").Select(p => p.UserName));
            var byDepartment = profiles.Profiles.OrderBy("Department.Name", "Descending").AsQueryable();
            // With b first by department, a and c share a department and are split by the
            // secondary key: score descending gives a then c, user name descending c then a.
            Assert.Equal(new[] { "b", "a", "c" }, byDepartment.ThenBy("Score", "Descending").Select(p => p.UserName));
            Assert.Equal(new[] { "b", "c", "a" }, byDepartment.ThenBy("UserName", "Descending").Select(p => p.UserName));
        }
    }
}
