/*
 * Maps rows of Resources, each holding a file's name, content type and bytes, with a
 * database-generated Id and a RowVersion concurrency stamp. Through IDataErrorInfo it reports one
 * rule: Name must not be null or empty.
 */
using System.ComponentModel;
using System.Data.Linq.Mapping;

namespace DomainModel.Entities
{
    [Table(Name = "Resources")]
    public class Resource : IDataErrorInfo
    {
        #region 属性

        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
        public int Id { get; set; }

        [Column]
        public string Name { get; set; }

        [Column]
        public string ContentType { get; set; }

        [Column]
        public byte[] Data { get; set; }

        [Column(IsVersion = true, IsDbGenerated = true)]
        public byte[] RowVersion { get; set; }
        #endregion

        #region IDataErrorInfo Members

        public string Error
        {
            get { return null; }
        }

        public string this[string columnName]
        {
            get
            {
                // An empty string fails the same way null does, so a blank name is rejected. Any
                // other column name returns null.
                if (columnName == "Name" && string.IsNullOrEmpty(Name))
                    return "请填写资源名称";
                return null;
            }
        }

        #endregion
    }
}
