/*
 * The steps run in a fixed order: the old file is deleted, a new one is created, and the schema
 * script runs on a single connection. Only after that can the repositories write rows, and each of
 * them takes the same connection string. The user part needs the account, the profile and the
 * authority link to share one user name, because SqlUsersRepository builds each user from all
 * three.
 */
using System;
using System.Configuration;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using DomainModel.Concrete;
using DomainModel.Entities;

namespace DomainModel.Example
{
    // Makes a fresh database from Schema.sql, then keeps and reads back a few rows through the repositories,
    // and an account with its profile and authority through MembershipService and SqlUsersRepository.
    public static class Program
    {
        public static void Main()
        {
            // Throws NullReferenceException if the configuration has no connection string named
            // DomainModel, since the indexer then gives null.
            var connectionString = ConfigurationManager.ConnectionStrings["DomainModel"].ConnectionString;
            // File.Delete does nothing when the file is absent, so a first run works too. The name
            // here has to match the Data Source of the connection string, or the old database is
            // left in place.
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DomainModel.sdf"));
            new SqlCeEngine(connectionString).CreateDatabase();
            // The factory is looked up by its invariant name, so that provider has to be
            // registered in the configuration.
            using (var connection = DbProviderFactories.GetFactory("System.Data.SqlServerCe.3.5").CreateConnection())
            {
                connection.ConnectionString = connectionString;
                connection.Open();
                var command = connection.CreateCommand();
                command.CommandText = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schema.sql"));
                command.ExecuteNonQuery();
            }

            var departments = new SqlDepartmentsRepository(connectionString);
            // The second argument is false here, as it is for new rows in the tests. Save fills in
            // the generated Id.
            departments.Save(new Department { Name = "办公室" }, false);
            departments.Save(new Department { Name = "政治处" }, false);
            new SqlPositionsRepository(connectionString).Save(new Position { Name = "科长" }, false);

            foreach (var department in new SqlDepartmentsRepository(connectionString).Departments)
                Console.WriteLine("Department {0}: {1}", department.Id, department.Name);
            foreach (var position in new SqlPositionsRepository(connectionString).Positions)
                Console.WriteLine("Position {0}: {1}", position.Id, position.Name);

            var membership = new MembershipService();
            var profiles = new SqlUserProfilesRepository(connectionString);
            var authorities = new SqlAuthoritiesRepository(connectionString);
            // The returned status is ignored: a name that already exists gives DuplicateUserName
            // rather than an exception, and the program carries on.
            membership.CreateUser("zhangsan", "password1");
            profiles.Save(new UserProfile { UserName = "zhangsan", Name = "张三" });
            var authority = new Authority { Name = "发布通知" };
            authorities.Save(authority);
            // authority.Id is read after Save, which fills it in from the database.
            authorities.AddUserAuthority("zhangsan", authority.Id);
            foreach (var user in new SqlUsersRepository(membership, new RoleService(), authorities, profiles).Users)
                Console.WriteLine("User {0}: {1}, authorities: {2}", user.Account.UserName, user.Profile.Name,
                    string.Join(", ", user.Authorities.Select(a => a.Name)));
        }
    }
}
