/*
 * Contract for physical examination detail rows: query, save, and delete by their own id or by
 * record id.
 */
using System.Linq;
using DomainModel.Entities;

namespace DomainModel.Abstract {
    public interface IPhysicalExaminationDetailsRepository {
        IQueryable<PhysicalExaminationDetail> Items { get; }
        void Save(PhysicalExaminationDetail item, bool attach);
        void Delete(int id);
        /// <summary>
        /// Removes details in bulk by the record id they belong to.
        /// </summary>
        void DeleteByRecordId(int recordId);
    }
}
