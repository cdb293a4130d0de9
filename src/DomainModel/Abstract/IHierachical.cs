/*
 * Shape for tree-like records: an integer id, a name and a nullable parent id.
 */
namespace DomainModel.Abstract {
    public interface IHierachical {
        int Id { get; set; }
        int? ParentId { get; set; }
        string Name { get; set; }
    }
}
