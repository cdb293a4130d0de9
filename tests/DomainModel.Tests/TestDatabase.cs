/*
 * Builds an empty SQL Server Compact file named after the caller, runs the schema script on it and
 * hands back the connection string for repositories and data contexts.
 */
using System;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.IO;

namespace DomainModel.Tests
{
    // A fresh database file made from src/Schema.sql, through the provider that the config registers.
    public static class TestDatabase
    {
        public static string Create(string name)
        {
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name + ".sdf");
            // CreateDatabase fails when the file exists, so a file left by an earlier run is
            // removed first; File.Delete does not throw when there is none.
            File.Delete(path);
            var connectionString = "Data Source=" + path;
            new SqlCeEngine(connectionString).CreateDatabase();
            using (var connection = DbProviderFactories.GetFactory("System.Data.SqlServerCe.3.5").CreateConnection())
            {
                connection.ConnectionString = connectionString;
                connection.Open();
                var command = connection.CreateCommand();
                command.CommandText = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schema.sql"));
                command.ExecuteNonQuery();
            }
            return connectionString;
        }
    }
}
