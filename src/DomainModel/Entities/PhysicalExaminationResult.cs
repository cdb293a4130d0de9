/*
 * Maps one row of the PhysicalExaminationResults table to an object through LINQ to SQL
 * attributes, linking it to its examination record and item by the RecordId and ItemId foreign
 * keys. Validation goes through IDataErrorInfo: the indexer returns a message for a column that
 * breaks a rule and null otherwise, while Error always returns null. The SQL repository's Save
 * passes "ItemValue" to EnsureValid before it inserts or attaches.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace DomainModel.Entities {
    // Represents a physical examination result in the system
    [Table(Name = "PhysicalExaminationResults")]
    public class PhysicalExaminationResult : IDataErrorInfo {
        private int _id;
        private int _recordId;
        private int _itemId;
        private string _itemValue;
        private string _itemResult;
        private string _itemReference;
        private string _itemUnit;
        private string _doctor;
        private string _summary;
        private byte[] _rowVersion;
        /// <summary>
        /// Storage for the two associations below, which read and write the related entity through
        /// these holders rather than through the id fields.
        /// </summary>
        private EntityRef<PhysicalExaminationRecord> _record = default(EntityRef<PhysicalExaminationRecord>);
        private EntityRef<PhysicalExaminationItem> _item = default(EntityRef<PhysicalExaminationItem>);

        /// <summary>
        /// Generated by the database and synced back after insert, so a new object reads 0 until it
        /// is submitted; Save uses 0 to choose an insert over an attach.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [Column]
        public int RecordId
        {
            get { return _recordId; }
            set { _recordId = value; }
        }

        [Association(Name = "FK_PhysicalExaminationResults_PhysicalExaminationRecords", IsForeignKey = true, Storage = "_record", ThisKey = "RecordId")]
        public PhysicalExaminationRecord ExaminationRecord
        {
            get { return _record.Entity; }
            set { _record.Entity = value; }
        }

        [Column]
        public int ItemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }

        [Association(Name = "FK_PhysicalExaminationResults_PhysicalExaminationItems", IsForeignKey = true, Storage = "_item", ThisKey = "ItemId")]
        public PhysicalExaminationItem ExaminationItem
        {
            get { return _item.Entity; }
            set { _item.Entity = value; }
        }

        [Column]
        public string ItemValue
        {
            get { return _itemValue; }
            set { _itemValue = value; }
        }

        [Column]
        public string ItemResult
        {
            get { return _itemResult; }
            set { _itemResult = value; }
        }

        [Column]
        public string ItemReference
        {
            get { return _itemReference; }
            set { _itemReference = value; }
        }

        [Column]
        public string ItemUnit
        {
            get { return _itemUnit; }
            set { _itemUnit = value; }
        }

        [Column]
        public string Doctor
        {
            get { return _doctor; }
            set { _doctor = value; }
        }

        [Column]
        public string Summary
        {
            get { return _summary; }
            set { _summary = value; }
        }

        /// <summary>
        /// Version column used for optimistic concurrency on updates, so a detached object must
        /// keep the value it was loaded with.
        /// </summary>
        [Column(IsVersion = true, IsDbGenerated = true)]
        public byte[] RowVersion
        {
            get { return _rowVersion; }
            set { _rowVersion = value; }
        }

        public string Error
        {
            get { return null; }
        }

        public string this[string columnName]
        {
            get
            {
                // These fields must have a value
                if (columnName == "ItemValue" && string.IsNullOrEmpty(this.ItemValue))
                    return "请填写检查结果";

                return null;
            }
        }

    }
}
