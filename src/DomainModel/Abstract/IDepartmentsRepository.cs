/*
 * Contract for querying, saving and deleting departments; deletion identifies a department only by
 * its integer id.
 */
using System.Linq;
using DomainModel.Entities;

namespace DomainModel.Abstract {
    /// <summary>
    /// 科室 Repository
    /// </summary>
    public interface IDepartmentsRepository {
        IQueryable<Department> Departments { get; }
        void Save(Department department, bool attach);
        void Delete(int id);
    }
}
