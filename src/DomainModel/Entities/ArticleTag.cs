/*
 * Maps rows of the ArticleTags table for LINQ to SQL. Id is database-generated, and RowVersion
 * serves as the version column that LINQ to SQL checks on updates.
 */
using System;
using System.Data.Linq.Mapping;
using System.Data.Linq;

namespace DomainModel.Entities
{
	[Table(Name = "ArticleTags")]
	public class ArticleTag
	{
		[Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
		public int Id { get; set; }
		[Column] public string Name { get; set; }
		[Column] public int ArticleId { get; set; }
		[Column(IsVersion=true,IsDbGenerated = true)] public Byte[] RowVersion { get; set; }
	}
}
