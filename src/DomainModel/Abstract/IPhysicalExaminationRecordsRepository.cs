/*
 * Contract for querying, saving and deleting physical examination records; deletion takes the
 * record's integer id.
 */
using System.Linq;
using DomainModel.Entities;

namespace DomainModel.Abstract {
    public interface IPhysicalExaminationRecordsRepository {
        IQueryable<PhysicalExaminationRecord> Records { get; }
        void Save(PhysicalExaminationRecord item, bool attach);
        void Delete(int id);
    }
}
