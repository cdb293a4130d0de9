/*
 * Maps the PeResults table for LINQ to SQL, holding one record of a person's details and
 * measurements with a database-generated Id and a version column. The detail rows are loaded as an
 * EntitySet of PeResultDetail whose ResultId equals this Id. Most value columns are nullable or
 * strings, and the class does no validation, so missing values are stored as null.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace DomainModel.Entities
{
    [Table(Name = "PeResults")]
    public class PeResult
    {
        #region 属性

        private int _Id;

        /// <summary>
        /// AutoSync.OnInsert copies the generated key back into Id after insert, which is also the
        /// value detail rows match through ResultId.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        private byte[] _RowVersion;

        /// <summary>
        /// The database sets this value, and updates to the row are checked against it to detect
        /// concurrent changes.
        /// </summary>
        [Column(IsVersion = true, IsDbGenerated = true)]
        public byte[] RowVersion
        {
            get { return _RowVersion; }
            set { _RowVersion = value; }
        }

        private int? _Year;

        [Column]
        public int? Year
        {
            get { return _Year; }
            set { _Year = value; }
        }

        private string _Organization;

        [Column]
        public string Organization
        {
            get { return _Organization; }
            set { _Organization = value; }
        }

        private string _Level;

        [Column]
        public string Level
        {
            get { return _Level; }
            set { _Level = value; }
        }

        private string _Name;

        [Column]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private string _Sex;

        [Column]
        public string Sex
        {
            get { return _Sex; }
            set { _Sex = value; }
        }

        private int? _Age;

        /// <summary>
        /// Age and DateOfBirth are stored separately, and nothing here keeps them consistent with
        /// each other.
        /// </summary>
        [Column]
        public int? Age
        {
            get { return _Age; }
            set { _Age = value; }
        }

        private DateTime? _DateOfBirth;

        [Column]
        public DateTime? DateOfBirth
        {
            get { return _DateOfBirth; }
            set { _DateOfBirth = value; }
        }

        private int? _Height;

        [Column]
        public int? Height
        {
            get { return _Height; }
            set { _Height = value; }
        }

        private int? _Weight;

        [Column]
        public int? Weight
        {
            get { return _Weight; }
            set { _Weight = value; }
        }

        private string _BloodPressure;

        /// <summary>
        /// Blood pressure is kept as free text, not as numbers.
        /// </summary>
        [Column]
        public string BloodPressure
        {
            get { return _BloodPressure; }
            set { _BloodPressure = value; }
        }

        private string _Result;

        [Column]
        public string Result
        {
            get { return _Result; }
            set { _Result = value; }
        }

        /// <summary>
        /// The set is created with the field, so Details is never null on a new object. Assigning
        /// Details replaces the set's contents while keeping the same tracked instance.
        /// </summary>
        private EntitySet<PeResultDetail> _details = new EntitySet<PeResultDetail>();

        [Association(Name = "FK_PeResults_PeResultDetails",ThisKey="Id",OtherKey="ResultId",Storage="_details")]
        public ICollection<PeResultDetail> Details
        {
            get { return _details; }
            set { _details.Assign(value); }
        } 
        #endregion
    }
}
