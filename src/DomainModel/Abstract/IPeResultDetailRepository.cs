/*
 * Read-only contract that only exposes PeResultDetail entities as a query, with no writes.
 */
using System.Linq;
using DomainModel.Entities;

namespace DomainModel.Abstract {
    public interface IPeResultDetailRepository {
        IQueryable<PeResultDetail> Items { get; }
    }
}
