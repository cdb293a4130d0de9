/*
 * Maps the PhysicalExaminationItems table to an entity that forms a tree of items through
 * ParentId. Each item owns sets of details and options linked by ItemId. Column properties only
 * read and write their backing fields. The association properties wrap LINQ to SQL EntitySet and
 * EntityRef holders, which load related rows through the DataContext that materialized the item.
 * IDataErrorInfo checks only Name.
 */
namespace DomainModel.Entities {
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.ComponentModel;
    using System;
	using DomainModel.Abstract;


	[global::System.Data.Linq.Mapping.TableAttribute(Name="PhysicalExaminationItems")]
	public class PhysicalExaminationItem : IDataErrorInfo, IHierachical
    {
        
        private int _Id;
        
        private System.Nullable<int> _ParentId;
        
        private string _Name;
        
        private System.Nullable<int> _Categories;
        
        private System.Nullable<int> _ValueType;

        private string _ValueFormat;
        
        private byte[] _RowVersion;

		/// <summary>
		/// EntitySet holders are created with the object so the collection getters never return
		/// null. They start empty until loaded or assigned.
		/// </summary>
		private EntitySet<PhysicalExaminationDetail> _details = new EntitySet<PhysicalExaminationDetail>();
		
		/// <summary>
		/// Default EntityRef holds no parent until one is set or loaded through ParentId.
		/// </summary>
		private EntityRef<PhysicalExaminationItem> _parent = default(EntityRef<PhysicalExaminationItem>);

		private EntitySet<PhysicalExaminationItem> _children = new EntitySet<PhysicalExaminationItem>();

		private EntitySet<PhysicalExaminationItemOption> _options = new EntitySet<PhysicalExaminationItemOption>();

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

		[Association(Name="FK_PhysicalExaminationItems_PhysicalExaminationRecords", Storage="_details", OtherKey="ItemId", ThisKey="Id")]
		public ICollection<PhysicalExaminationDetail> Details
		{
			get
			{
				return this._details;
				
			}
			set
			{
				// Assign replaces the set's contents with the given items rather than swapping the
				// set object.
				this._details.Assign(value);
			}
		}
		
		[Column]
		public System.Nullable<int> ParentId
		{
			get
			{
				return this._ParentId;
			}
			set
			{
				this._ParentId = value;
			}
		}
		
		/// <summary>
		/// ParentId is the foreign key here, so a null ParentId leaves Parent null and marks a root
		/// item.
		/// </summary>
		[Association(Name="FK_PhysicalExaminationItems_PhysicalExaminationItems_Parent", Storage="_parent", ThisKey="ParentId", IsForeignKey=true)]
		public PhysicalExaminationItem Parent
		{
			get
			{
				return this._parent.Entity;
			}
			set
			{
				this._parent.Entity = value;
			}
		}

		/// <summary>
		/// Children are the items whose ParentId equals this Id, the reverse side of Parent.
		/// </summary>
		[Association(Name="FK_PhysicalExaminationItems_PhysicalExaminationItems", Storage="_children", OtherKey="ParentId", ThisKey="Id")]
		public ICollection<PhysicalExaminationItem> Children
		{
			get
			{
				return this._children;
				
			}
			set
			{
				this._children.Assign(value);
			}
		}

		[Association(Name="FK_PhysicalExaminationItems_PhysicalExaminationItemOptions", Storage="_options", OtherKey="ItemId", ThisKey="Id")]
		public ICollection<PhysicalExaminationItemOption> Options
		{
			get
			{
				return this._options;
				
			}
			set
			{
				this._options.Assign(value);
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
		
		[Column]
		public System.Nullable<int> Categories
		{
			get
			{
				return this._Categories;
			}
			set
			{
				this._Categories = value;
			}
		}
		
		[Column]
		public System.Nullable<int> ValueType
		{
			get
			{
				return this._ValueType;
			}
			set
			{
				this._ValueType = value;
			}
		}

		[Column]
		public string ValueFormat
		{
			get
			{
				return this._ValueFormat;
			}
			set
			{
				this._ValueFormat = value;
			}
		}

		/// <summary>
		/// RowVersion is generated by the database and checked as a version, so an update made with
		/// an outdated value fails with a concurrency conflict.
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
        /// Always null, so no object-level error is ever reported.
        /// </summary>
        public string Error
        {
            get
            {
                return null;
            }
        }
        /// <summary>
        /// Only the Name column is validated. A null or empty Name returns the error message, and
        /// every other column name returns null.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (columnName == "Name")
                    if (string.IsNullOrEmpty(Name))
                        return "请填写名称";
                return null;
            }
        }
    }
}
