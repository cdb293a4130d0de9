using System;
using System.Data.Linq.Mapping;
using System.Data.Linq;
using System.ComponentModel;
namespace DomainModel.Entities
{
	[Table(Name = "Links")]
	public class Link : IDataErrorInfo
	{
		[Column(IsPrimaryKey = true, IsDbGenerated=true, AutoSync = AutoSync.OnInsert)]
		public int Id { get; set; }
		[Column] public string Title { get; set; }
		[Column] public string Url { get; set; }
		[Column] public string ImageUrl { get; set; }
		[Column] public LinkPosition? Position { get; set; }
		[Column] public int? TopOrder { get; set; }
		[Column] public int? BottomOrder { get; set; }
		[Column(IsVersion = true, IsDbGenerated = true)] public Byte[] RowVersion { get; set; }

		#region IDataErrorInfo Members

		/// <summary>
		/// Error is always null, so problems are reported only through the per-property indexer.
		/// </summary>
		public string Error
		{
			get { return null; }
		}

		public string this[string columnName]
		{
			get
			{
				// Other column names, and valid values, give null, which EnsureValid treats as
				// valid.
				if (columnName == "Title" && string.IsNullOrEmpty(Title))
					return "请填写链接名称";
				else if (columnName == "Url" && (string.IsNullOrEmpty(Url)||Url.Trim().ToLower()=="http://"))
					return "请填写链接地址";
				else if (columnName == "Position" && Position == null)
					return "请填写链接位置";
				else
					return null;
			}
		}

		#endregion
	}
}
