/*
 * Maps a row of ArticleCategories for LINQ to SQL and forms a tree. ParentId links a category to
 * its parent, and Children is the reverse side of that same key. Articles lists the articles whose
 * CategoryId points here. The other columns hold display flags and orderings, and validation only
 * requires a Name.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using DomainModel.Abstract;

namespace DomainModel.Entities
{
    [Table(Name="ArticleCategories")]
    public class ArticleCategory : IDataErrorInfo, IHierachical
    {
        #region 属性
        
        [Column(IsPrimaryKey = true, IsDbGenerated=true, AutoSync=AutoSync.OnInsert)]
        public int Id { get; set; }
        
        /// <summary>
        /// Created with the object so Articles never returns null. The setter uses Assign to
        /// replace the contents rather than the set instance, which keeps LINQ to SQL tracking on
        /// this set.
        /// </summary>
        private EntitySet<Article> _articles = new EntitySet<Article>();
        [Association(Storage = "_articles", OtherKey = "CategoryId", ThisKey = "Id", Name="FK_Articles_ArticleCategories")]
        public ICollection<Article> Articles
        {
            get { return _articles; }
            set { _articles.Assign(value); }
        }
        
        [Column]
        public int? ParentId { get; set; }
        
        private EntityRef<ArticleCategory> _parent;
        [Association(Storage = "_parent", IsForeignKey = true, ThisKey = "ParentId", Name = "FK_ArticleCategories_ArticleCategories_Parent")]
        public ArticleCategory Parent
        {
            get { return _parent.Entity; }
            set { _parent.Entity = value; }
        }
        
        /// <summary>
        /// Filled from rows whose ParentId equals this Id, so it is the mirror of the Parent
        /// association.
        /// </summary>
        private EntitySet<ArticleCategory> _children = new EntitySet<ArticleCategory>();
        [Association(Storage = "_children", OtherKey = "ParentId", ThisKey = "Id", Name="FK_ArticleCategories_ArticleCategories_Children")]
        public ICollection<ArticleCategory> Children
        {
            get { return _children; }
            set { _children.Assign(value); }
        }
        
        [Column]
        public string Name { get; set; }
        
        [Column]
        public ArticleCategoryState State { get; set; }
        
        [Column]
        public bool? IsHot { get; set; }
        
        [Column]
        public string ImageUrl { get; set; }
        
        /// <summary>
        /// Version stamp LINQ to SQL checks on update and delete. If the row changed since it was
        /// read, the submit fails with a change conflict.
        /// </summary>
        [Column(IsVersion=true, IsDbGenerated=true)]
        public byte[] RowVersion { get; set; }
        
        [Column]
        public bool? ShowAtNavBar { get; set; }

        [Column]
        public bool? ShowAtSideBar { get; set; }

        [Column]
        public int? NavBarOrder { get; set; }

        [Column]
        public int? SideBarOrder { get; set; }

        [Column]
        public int? HomeOrder { get; set; }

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
                // Only Name is checked, and only for null or empty, so whitespace passes. Any
                // other column returns null, which means valid.
                if (columnName == "Name" && string.IsNullOrEmpty(Name))
                    return "请填写分类";
                return null;
            }
        }

        #endregion
    }
}
