/*
 * Maps a row of Authorities for LINQ to SQL. An authority may be tied to an article category, a
 * department, both or neither, through two nullable foreign keys whose entities load through
 * EntityRef fields. RowVersion guards concurrent updates, and validation only demands a Name.
 */
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace DomainModel.Entities
{
    [Table(Name="Authorities")]
    public class Authority : IDataErrorInfo
    {
        #region 属性
        
        [Column(IsPrimaryKey = true, IsDbGenerated=true, AutoSync=AutoSync.OnInsert)]
        public int Id { get; set; }
        
        [Column]
        public string Name { get; set; }
        
        /// <summary>
        /// Null leaves ArticleCategory null, so the authority is not bound to any category.
        /// </summary>
        [Column]
        public int? ArticleCategoryId { get; set; }
        
        private EntityRef<ArticleCategory> _category;
        [Association(Storage = "_category", IsForeignKey = true, ThisKey = "ArticleCategoryId", Name="FK_Authorities_ArticleCategories")]
        public ArticleCategory ArticleCategory
        {
            get { return _category.Entity; }
            set { _category.Entity = value; }
        }
        
        /// <summary>
        /// Null leaves Department null, independent of whether a category is set.
        /// </summary>
        [Column]
        public int? DepartmentId { get; set; }
        
        private EntityRef<Department> _department;
        [Association(Storage = "_department", IsForeignKey = true, ThisKey = "DepartmentId", Name="FK_Authorities_Departments")]
        public Department Department
        {
            get { return _department.Entity; }
            set { _department.Entity = value; }
        }
        
        [Column(IsVersion=true, IsDbGenerated=true)]
        public byte[] RowVersion { get; set; }
        #endregion

        #region IDataErrorInfo Members

        public string Error
        {
            // No object-level error is ever reported, so only the per-column checks below apply.
            get { return null; }
        }

        public string this[string columnName]
        {
            get
            {
                // A null or empty Name returns a message. A filled Name, or any other column,
                // returns null, meaning no error.
                if (columnName == "Name" && string.IsNullOrEmpty(Name))
                    return "请填写名称";
                return null;
            }
        }

        #endregion
    }
}
