/*
 * Maps the Questions table to a posted question with its category, poster, answers and publication
 * flags. Relations come from key columns: CategoryId links to QuestionCategory, and PostUserName
 * links to UserProfile by user name. The IDataErrorInfo indexer checks Title, CategoryId and Body.
 */
namespace DomainModel.Entities {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	using DomainModel.Abstract;


	[global::System.Data.Linq.Mapping.TableAttribute(Name="Questions")]
	public class Question : IDataErrorInfo
	{
		
		private int _Id;
		
		private string _Title;
		
		private string _Body;
		
		private System.Nullable<int> _CategoryId;
		
		private string _PostUserName;
		
		private System.Nullable<System.DateTime> _PostTime;
		
		/// <summary>
		/// Nullable flags distinguish an unset value from false in the database column.
		/// </summary>
		private System.Nullable<bool> _IsFAQ;
		
		private System.Nullable<bool> _IsPublic;
		
		private System.Nullable<bool> _AllowPublish;
		
		/// <summary>
		/// State is stored as a nullable QuestionState, so rows with no state read back as null.
		/// </summary>
		private System.Nullable<QuestionState> _State;
		
		private byte[] _RowVersion;
		
		private EntityRef<QuestionCategory> _category = default(EntityRef<QuestionCategory>);

		private EntityRef<UserProfile> _userProfile = default(EntityRef<UserProfile>);

		/// <summary>
		/// Answers linked by QuestionId are collected here. The set exists from construction, so
		/// the getter never returns null.
		/// </summary>
		private EntitySet<Answer> _answers = new EntitySet<Answer>();

		[Column(IsPrimaryKey=true, IsDbGenerated=true, AutoSync=AutoSync.OnInsert)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				this._Id = value;
			}
		}

		[Column]
		public string Title
		{
			get
			{
				return this._Title;
			}
			set
			{
				this._Title = value;
			}
		}
		
		[Column]
		public string Body
		{
			get
			{
				return this._Body;
			}
			set
			{
				this._Body = value;
			}
		}

		[Column]
		public System.Nullable<int> CategoryId
		{
			get
			{
				return this._CategoryId;
			}
			set
			{
				this._CategoryId = value;
			}
		}
		
		/// <summary>
		/// CategoryId is the foreign key. A null CategoryId leaves Category null.
		/// </summary>
		[Association(Name="FK_Questions_QuestionCategories", Storage="_category", ThisKey="CategoryId", IsForeignKey=true)]
		public QuestionCategory Category
		{
			get
			{
				return this._category.Entity;
			}
			set
			{
				this._category.Entity = value;
			}
		}
		
		[Column]
		public string PostUserName
		{
			get
			{
				return this._PostUserName;
			}
			set
			{
				this._PostUserName = value;
			}
		}
		
		/// <summary>
		/// Joins on PostUserName against UserProfile.UserName rather than a numeric key, so
		/// renaming a user breaks the link for existing questions.
		/// </summary>
		[Association(Name="FK_Questions_UserProfiles", Storage="_userProfile", ThisKey="PostUserName", OtherKey="UserName", IsForeignKey=true)]
		public UserProfile PostUserProfile
		{
			get
			{
				return this._userProfile.Entity;
			}
			set
			{
				this._userProfile.Entity = value;
			}
		}
		
		[Column]
		public System.Nullable<System.DateTime> PostTime
		{
			get
			{
				return this._PostTime;
			}
			set
			{
				this._PostTime = value;
			}
		}
		
		[Column]
		public System.Nullable<bool> IsFAQ
		{
			get
			{
				return this._IsFAQ;
			}
			set
			{
				this._IsFAQ = value;
			}
		}
		
		[Column]
		public System.Nullable<bool> IsPublic
		{
			get
			{
				return this._IsPublic;
			}
			set
			{
				this._IsPublic = value;
			}
		}
		
		[Column]
		public System.Nullable<bool> AllowPublish
		{
			get
			{
				return this._AllowPublish;
			}
			set
			{
				this._AllowPublish = value;
			}
		}
		
		[Column]
		public System.Nullable<QuestionState> State
		{
			get
			{
				return this._State;
			}
			set
			{
				this._State = value;
			}
		}

		[Association(Name="FK_Questions_Answers", Storage="_answers", OtherKey="QuestionId", ThisKey="Id")]
		public ICollection<Answer> Answers
		{
			get
			{
				return this._answers;
				
			}
			set
			{
				this._answers.Assign(value);
			}
		}

		/// <summary>
		/// Database-generated version column used for optimistic concurrency on updates.
		/// </summary>
		[Column(IsVersion=true, IsDbGenerated=true)]
		public byte[] RowVersion
		{
			get
			{
				return this._RowVersion;
			}
			set
			{
				this._RowVersion = value;
			}
		}
		/// <summary>
		/// Always null, so the question never reports a whole-object error.
		/// </summary>
		public string Error
		{
			get
			{
				return null;
			}
		}
		/// <summary>
		/// Each checked column returns its own message. CategoryId fails when null or not positive:
		/// 0 or -1 fails, 3 passes. Unchecked columns and valid values return null.
		/// </summary>
		public string this[string columnName]
		{
			get
			{
				if (columnName == "Title")
					if (string.IsNullOrEmpty(Title))
						return "请填写标题";
				if (columnName == "CategoryId")
					if (CategoryId == null || CategoryId <= 0)
						return "请选择分类";
				if (columnName == "Body")
					if (string.IsNullOrEmpty(Body))
						return "请填写正文";
				return null;
			}
		}
	}
}
