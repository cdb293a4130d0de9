/*
 * Contract for querying, saving and deleting positions, with an attach flag passed to Save.
 */
using System.Linq;
using DomainModel.Entities;

namespace DomainModel.Abstract {
    public interface IPositionsRepository {
        IQueryable<Position> Positions { get; }
        void Save(Position position, bool attach);
        void Delete(int id);
    }
}
