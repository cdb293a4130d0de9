/*
 * Contract for storing, fetching by id and deleting uploaded resources, alongside a query over
 * them.
 */
using System.Linq;
using DomainModel.Entities;

namespace DomainModel.Abstract {
    public interface IResourcesRepository {
        IQueryable<Resource> Resources { get; }
        void Upload(Resource resource);
        Resource Download(int id);
        void Delete(int id);
    }
}
