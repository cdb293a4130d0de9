/*
 * Maps rows of UserAuthorities, linking a user name to an optional Authority row through the
 * nullable AuthorityId foreign key. The database sets Id and RowVersion.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace DomainModel.Entities
{
    [Table(Name = "UserAuthorities")]
    public class UserAuthority
    {
        #region 属性

        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
        public int Id { get; set; }

        [Column]
        public string UserName { get; set; }

        [Column]
        public int? AuthorityId { get; set; }

        /// <summary>
        /// LINQ to SQL fills this field, which the association names as its Storage, with the
        /// Authority whose key matches AuthorityId. A null AuthorityId leaves Entity null.
        /// </summary>
        private EntityRef<Authority> _authority;
        [Association(Storage = "_authority", IsForeignKey = true, ThisKey = "AuthorityId", Name = "FK_UserAuthorities_Authorities")]
        public Authority Authority
        {
            get { return _authority.Entity; }
            set { _authority.Entity = value; }
        }

        [Column(IsVersion = true, IsDbGenerated = true)]
        public byte[] RowVersion { get; set; }
        #endregion
    }
}
