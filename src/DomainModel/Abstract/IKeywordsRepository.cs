/*
 * Contract for recorded search keywords, each tied to a SearchType, with listing capped by a count
 * per type.
 */
using System.Linq;
using DomainModel.Entities;
using System.Collections.Generic;

namespace DomainModel.Abstract {
    public interface IKeywordsRepository {
        IQueryable<Keyword> Keywords { get; }
        void Add(string keyword, SearchType type);
        void Delete(int id);
        IEnumerable<Keyword> List(int count, SearchType type);
    }
}
