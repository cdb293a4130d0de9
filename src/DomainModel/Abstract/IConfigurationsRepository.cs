/*
 * Configuration storage, queryable as entities or read and written as plain strings by name.
 */
using System.Linq;
using DomainModel.Entities;

namespace DomainModel.Abstract {
    public interface IConfigurationsRepository {
       IQueryable<Configuration> Configurations { get; }
       string this[string name] { get; set; }
    }
}
