/*
 * Saves, edits and deletes departments and positions, each test on the database that
 * TestDatabase.Create gives its own class instance.
 */
using System;
using System.Linq;
using DomainModel.Concrete;
using DomainModel.Entities;
using Xunit;

namespace DomainModel.Tests
{
    public class DepartmentsAndPositionsTests
    {
        private readonly string _db = TestDatabase.Create("DepartmentsAndPositions");

        [Fact]
        public void DepartmentsAreSavedEditedAndDeleted()
        {
            var repository = new SqlDepartmentsRepository(_db);
            var department = new Department { Name = "办公室" };
            repository.Save(department, false);
            // Save fills in the Id generated by the database and the RowVersion, both of which the
            // edit below needs.
            Assert.True(department.Id > 0);
            Assert.NotNull(department.RowVersion);

            // A web form posts back a new instance carrying Id and RowVersion.
            var editor = new SqlDepartmentsRepository(_db);
            editor.Save(new Department { Id = department.Id, Name = "政治处", RowVersion = department.RowVersion }, true);
            Assert.Equal("政治处", new SqlDepartmentsRepository(_db).Departments.Single().Name);

            new SqlDepartmentsRepository(_db).Delete(department.Id);
            Assert.Empty(new SqlDepartmentsRepository(_db).Departments);
        }

        [Fact]
        public void DepartmentWithoutNameIsRefused()
        {
            var repository = new SqlDepartmentsRepository(_db);
            // An empty Name fails validation and no row is written.
            Assert.Throws<InvalidOperationException>(() => repository.Save(new Department { Name = "" }, false));
            Assert.Empty(repository.Departments);
        }

        [Fact]
        public void PositionsAreSavedListedAndDeleted()
        {
            var repository = new SqlPositionsRepository(_db);
            repository.Save(new Position { Name = "科长" }, false);
            repository.Save(new Position { Name = "科员" }, false);
            // Ordered by Id so that the names follow the order of saving, as the expected array
            // assumes.
            var positions = new SqlPositionsRepository(_db).Positions.OrderBy(p => p.Id).Select(p => p.Name).ToList();
            Assert.Equal(new[] { "科长", "科员" }, positions);

            // Deleting 科长 leaves 科员 alone in the table.
            repository.Delete(repository.Positions.First(p => p.Name == "科长").Id);
            Assert.Equal("科员", new SqlPositionsRepository(_db).Positions.Single().Name);
        }
    }
}
