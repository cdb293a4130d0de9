/*
 * Read-only query over physical examination item options; the contract offers no writes.
 */
using System.Linq;
using DomainModel.Entities;

namespace DomainModel.Abstract {
    public interface IPhysicalExaminationItemOptionsRepository {
        IQueryable<PhysicalExaminationItemOption> Options { get; }
    }
}
