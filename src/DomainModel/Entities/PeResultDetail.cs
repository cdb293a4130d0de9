/*
 * Maps a row of PeResultDetails for LINQ to SQL, holding diagnosis and proposals text that belong
 * to one PeResult. It offers no IDataErrorInfo validation.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace DomainModel.Entities
{
    [Table(Name="PeResultDetails")]
    public class PeResultDetail
    {
        #region 属性
        [Column(IsPrimaryKey = true, IsDbGenerated=true, AutoSync=AutoSync.OnInsert)]
        public int Id { get; set; }
        
        [Column(IsVersion=true, IsDbGenerated=true)]
        public byte[] RowVersion { get; set; }
        
        /// <summary>
        /// Not nullable, so every detail must reference a result, and Result is loaded through this
        /// key.
        /// </summary>
        [Column]
        public int ResultId { get; set; }
        
        [Column]
        public string Diagnosis { get; set; }
        
        [Column]
        public string Proposals { get; set; }
        
        private EntityRef<PeResult> _result;
        [Association(Storage = "_result", IsForeignKey = true, ThisKey = "ResultId", Name="FK_PeResultDetails_PeResults")]
        public PeResult Result
        {
            get { return _result.Entity; }
            set { _result.Entity = value; }
        }
        #endregion
    }
}
