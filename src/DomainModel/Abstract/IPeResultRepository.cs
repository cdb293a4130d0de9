/*
 * Read-only contract that only exposes PeResult entities as a query, with no writes.
 */
using System.Linq;
using DomainModel.Entities;

namespace DomainModel.Abstract {
    public interface IPeResultRepository {
        IQueryable<PeResult> Items { get; }
    }
}
