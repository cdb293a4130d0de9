/*
 * Maps the QuestionCategories table to a named category with a row version and the questions that
 * reference it. IDataErrorInfo validation requires a non-empty Name.
 */
namespace DomainModel.Entities {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;


	[global::System.Data.Linq.Mapping.TableAttribute(Name="QuestionCategories")]
	public class QuestionCategory : IDataErrorInfo
	{
		
		private int _Id;
		
		private string _Name;
		
		private byte[] _RowVersion;

		/// <summary>
		/// Created at construction, so Questions starts empty rather than null.
		/// </summary>
		private EntitySet<Question> _questions = new EntitySet<Question>();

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

		/// <summary>
		/// Questions holds the Question rows whose CategoryId equals this category's Id, the
		/// reverse side of Question.Category.
		/// </summary>
		[Association(Name="FK_QuestionCategories_Questions", Storage="_questions", OtherKey="CategoryId", ThisKey="Id")]
		public ICollection<Question> Questions
		{
			get
			{
				return this._questions;
				
			}
			set
			{
				this._questions.Assign(value);
			}
		}
		
		[Column]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				this._Name = value;
			}
		}
		
		/// <summary>
		/// Set by the database and used to detect updates made against stale data.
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
        /// Always null. Validation happens only per column.
        /// </summary>
        public string Error
        {
            get
            {
                return null;
            }
        }
        /// <summary>
        /// Only Name is checked. Null or empty returns the message, and anything else returns null.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (columnName=="Name")
                    if (string.IsNullOrEmpty(Name))
                        return "请填写分类";
                return null;
            }
        }
    }
}
