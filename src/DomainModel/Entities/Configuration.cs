/*
 * Maps the Configurations table as name and value string pairs, each with a database-generated Id
 * and a version column for optimistic concurrency. The class has no validation, so any Name or
 * Value, including null, is passed to the database as it is.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace DomainModel.Entities
{
    [Table(Name = "Configurations")]
    public class Configuration
    {
        #region 数据库表校验字段

        private byte[] _RowVersion;

        [Column(IsVersion = true, IsDbGenerated = true)]
        public byte[] RowVersion
        {
            get { return _RowVersion; }
            set { _RowVersion = value; }
        } 
        #endregion
        #region 属性
        
        private int _Id;

        /// <summary>
        /// Id starts at 0 on a new object and is filled from the database after insert.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        private string _Name;

        [Column]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private string _Value;

        [Column]
        public string Value
        {
            get { return _Value; }
            set { _Value = value; }
        }
        #endregion
    }
}
