using System.Linq;

using DomainModel.Entities;

namespace DomainModel.Abstract
{
    // Defines the operations provided by a physical examination results repository
    public interface IPhysicalExaminationResultsRepository
    {
        // Retieve a list of physical examination results
        IQueryable<PhysicalExaminationResult> Items { get; }

        // Save a physical examination result.  By default, we assume it is disconnected, so we tell
        // the repository to attach it.
        void Save(PhysicalExaminationResult item, bool attach);

        // Delete a physical examination result based on its unique id.
        void Delete(int id);

        // Deletes physical examination results in a physical examination record.
        void DeleteByRecordId(int recordId);
    }   
}
