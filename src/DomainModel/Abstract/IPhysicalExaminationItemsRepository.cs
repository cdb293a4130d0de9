/*
 * Contract for querying, saving and deleting physical examination items, with an attach flag on
 * save.
 */
using System.Linq;
using DomainModel.Entities;

namespace DomainModel.Abstract {
    public interface IPhysicalExaminationItemsRepository {
        IQueryable<PhysicalExaminationItem> Items { get; }
        void Save(PhysicalExaminationItem item, bool attach);
        void Delete(int id);
    }
}
