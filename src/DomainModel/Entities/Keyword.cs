/*
 * Maps a row of Keywords for LINQ to SQL: a term with an optional count and an optional
 * SearchType, a generated key, and a row version for concurrency checks.
 */
using System;
using System.Data.Linq.Mapping;

namespace DomainModel.Entities
{
    [Table(Name="Keywords")]
    public class Keyword
    {
        #region 属性
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
        public int Id { get; set; }

        [Column]
        public string Name { get; set; }

        [Column]
        public int? Count { get; set; }

        [Column]
        public SearchType? Type { get; set; }

        [Column(IsVersion=true, IsDbGenerated=true)]
        public byte[] RowVersion { get; set; }
        #endregion
    }
}
