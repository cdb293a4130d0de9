/*
 * Maps a row of UserProfiles for LINQ to SQL, keyed by UserName rather than by Id. Articles
 * collects the articles whose PostUserName equals this UserName, and Department loads through
 * DepartmentId. IDataErrorInfo is implemented but accepts every column.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace DomainModel.Entities
{
    [Table(Name="UserProfiles")]
    public class UserProfile : IDataErrorInfo
    {
        #region 属性
        
        /// <summary>
        /// Generated by the database and read back after insert, yet it is not the primary key.
        /// Identity and lookups go by UserName.
        /// </summary>
        [Column(IsDbGenerated = true, AutoSync=AutoSync.OnInsert)]
        public int Id { get; set; }
        
        /// <summary>
        /// Changing UserName on a tracked profile changes its identity, and LINQ to SQL rejects
        /// that when it submits.
        /// </summary>
        [Column(IsPrimaryKey = true)]
        public string UserName { get; set; }
        
        private EntitySet<Article> _articles = new EntitySet<Article>();
        [Association(Storage = "_articles", OtherKey = "PostUserName", ThisKey = "UserName", Name="FK_UserProfiles_Articles")]
        public ICollection<Article> Articles
        {
            get { return _articles; }
            set { _articles.Assign(value); }
        }
        
        [Column]
        public string Name { get; set; }
        
        [Column]
        public int? Sex { get; set; }
        
        [Column]
        public DateTime? DateOfBirth { get; set; }
        
        [Column]
        public string Tel { get; set; }
        
        [Column]
        public int? Score { get; set; }
        
        [Column]
        public int? State { get; set; }
        
        [Column]
        public int? DepartmentId { get; set; }
        
        /// <summary>
        /// A plain column with no association, unlike DepartmentId, so no Position entity is
        /// loaded.
        /// </summary>
        [Column]
        public int? PositionId { get; set; }
        
        [Column]
        public string PoliceId { get; set; }
        
        private EntityRef<Department> _department;
        [Association(Storage = "_department", IsForeignKey = true, ThisKey = "DepartmentId", Name="FK_UserProfiles_Departments")]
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
            get { return null; }
        }

        public string this[string columnName]
        {
            get 
            {
                // Returns null for every column, so validation never reports an error for a
                // profile.
                return null;
            }
        }
        #endregion
    }
}
