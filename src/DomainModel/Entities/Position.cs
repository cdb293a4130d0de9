/*
 * Maps the Positions table to a job position entity with a name, a database-generated row version,
 * and the user profiles assigned to it. IDataErrorInfo validation requires only a non-empty Name.
 */
namespace DomainModel.Entities {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;


	[global::System.Data.Linq.Mapping.TableAttribute(Name="Positions")]
	public class Position : IDataErrorInfo 
	{
		
		private int _Id;
		
		private string _Name;
		
		private byte[] _RowVersion;

		/// <summary>
		/// Created at construction, so Profiles starts as an empty set rather than null.
		/// </summary>
		private EntitySet<UserProfile> _profiles = new EntitySet<UserProfile>();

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
		/// Database-generated version used by LINQ to SQL to detect conflicting updates.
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
		/// Profiles holds the UserProfile rows whose PositionId equals this position's Id.
		/// </summary>
		[Association(Name="FK_Positions_UserProfiles", Storage="_profiles", OtherKey="PositionId", ThisKey="Id")]
		public ICollection<UserProfile> Profiles
		{
			get
			{
				return this._profiles;
				
			}
			set
			{
				this._profiles.Assign(value);
			}
		}
        /// <summary>
        /// Always null. Errors are reported per column through the indexer.
        /// </summary>
        public string Error
        {
            get
            {
                return null;
            }
        }
        /// <summary>
        /// A null or empty Name yields the message. Any other column, or a filled Name, yields
        /// null.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (columnName == "Name")
                    if (string.IsNullOrEmpty(Name))
                        return "请填写职位名称";
                return null;
            }
        }
    }
}
