/*
 * Contract for querying, saving and deleting links by integer id.
 */
using System.Linq;
using DomainModel.Entities;

namespace DomainModel.Abstract {
    public interface ILinksRepository {
        IQueryable<Link> Links { get; }
        void Save(Link link);
        void Delete(int id);
    }
}
