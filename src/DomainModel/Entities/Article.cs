/*
 * Maps the Articles table for LINQ to SQL: plain columns, a database-set row version and a
 * generated Id. Category is a single related row reached through CategoryId, and Tags is the set
 * of ArticleTag rows whose ArticleId equals this Id. IDataErrorInfo validation checks Title, Body
 * and CategoryId, returning a message for the first failing rule of the requested column.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace DomainModel.Entities
{
    [Table(Name = "Articles")]
    public class Article : IDataErrorInfo
    {
        #region 数据库表校验字段

        private byte[] _RowVersion;

        /// <summary>
        /// The database sets this version value, and LINQ to SQL compares it on update to detect
        /// concurrent edits.
        /// </summary>
        [Column(IsVersion = true, IsDbGenerated = true)]
        public byte[] RowVersion
        {
            get { return _RowVersion; }
            set { _RowVersion = value; }
        } 
        #endregion
        #region 属性
        
        private int _Id;

        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        private string _Title;

        [Column]
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }

        private string _Body;

        [Column]
        public string Body
        {
            get { return _Body; }
            set { _Body = value; }
        }

        /// <summary>
        /// CategoryId is a non-nullable int, so a new article holds 0 here until a category is
        /// chosen. The validator rejects 0.
        /// </summary>
        private int _CategoryId;

        [Column]
        public int CategoryId
        {
            get { return _CategoryId; }
            set { _CategoryId = value; }
        }

        private EntityRef<ArticleCategory> _category;

        [Association(Name = "FK_Articles_ArticleCategories",ThisKey="CategoryId",IsForeignKey=true,Storage="_category")]
        public ArticleCategory Category
        {
            get { return _category.Entity; }
            set { _category.Entity = value; }
        }

        /// <summary>
        /// The set is created with the field, so Tags is never null on a newly built Article.
        /// </summary>
        private EntitySet<ArticleTag> _articleTags = new EntitySet<ArticleTag>();

        [Association(Name = "FK_Articles_ArticleTags",ThisKey="Id",OtherKey="ArticleId",Storage="_articleTags")]
        public ICollection<ArticleTag> Tags
        {
            get { return _articleTags; }
            // Assign replaces the contents of the existing set instead of swapping the instance,
            // so the set LINQ to SQL tracks stays the same object.
            set { _articleTags.Assign(value); }
        }

        private string _SubjectImage;

        [Column]
        public string SubjectImage
        {
            get { return _SubjectImage; }
            set { _SubjectImage = value; }
        }

        private string _PostUserName;

        [Column]
        public string PostUserName
        {
            get { return _PostUserName; }
            set { _PostUserName = value; }
        }

        private DateTime? _PostTime;

        [Column]
        public DateTime? PostTime
        {
            get { return _PostTime; }
            set { _PostTime = value; }
        }

        /// <summary>
        /// The counter and the flags below are nullable, so rows where these were never written
        /// read back as null, not 0 or false.
        /// </summary>
        private int? _Clicks;

        [Column]
        public int? Clicks
        {
            get { return _Clicks; }
            set { _Clicks = value; }
        }

        private bool? _AllowPublish;

        [Column]
        public bool? AllowPublish
        {
            get { return _AllowPublish; }
            set { _AllowPublish = value; }
        }

        private bool? _IsHighlight;

        [Column]
        public bool? IsHighlight
        {
            get { return _IsHighlight; }
            set { _IsHighlight = value; }
        }

        private bool? _IsTopMost;

        [Column]
        public bool? IsTopMost
        {
            get { return _IsTopMost; }
            set { _IsTopMost = value; }
        } 
        #endregion

        #region IDataErrorInfo 成员

        public string Error
        {
            get { return null; }
        }

        public string this[string columnName]
        {
            get
            {
                // Each call checks only the named column. For example, CategoryId 0 or -3 with
                // columnName "CategoryId" returns the choose-a-category message, while a valid
                // CategoryId returns null.
                if (columnName == "Title" && string.IsNullOrEmpty(Title))
                    return "请填写标题";
                if (columnName == "Body" && string.IsNullOrEmpty(Body))
                    return "请填写正文";
                if (columnName == "CategoryId" && CategoryId <= 0)
                    return "请选择栏目";
                    return null;
            }
        }

        #endregion
    }
}
