/*
 * Maps a row of PhysicalExaminationDetails for LINQ to SQL: the value recorded for one examination
 * item within one examination record. RecordId and ItemId are required integers, each with an
 * EntityRef to its entity. Validation only requires ItemValue, the property name that
 * SqlPhysicalExaminationDetailsRepository.Save passes to EnsureValid.
 */
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace DomainModel.Entities
{
    [Table(Name="PhysicalExaminationDetails")]
    public class PhysicalExaminationDetail : IDataErrorInfo
    {
        #region 属性
        
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
        public int Id { get; set; }

        /// <summary>
        /// This is the key DeleteByRecordId filters on when it removes all the details of one
        /// record.
        /// </summary>
        [Column]
        public int RecordId { get; set; }

        private EntityRef<PhysicalExaminationRecord> _record;
        [Association(Storage = "_record", IsForeignKey = true, ThisKey = "RecordId", Name = "FK_PhysicalExaminationDetails_PhysicalExaminationRecords")]
        public PhysicalExaminationRecord ExaminationRecord
        {
            get { return _record.Entity; }
            set { _record.Entity = value; }
        }

        /// <summary>
        /// Required, so every detail names the examination item its value belongs to.
        /// </summary>
        [Column]
        public int ItemId { get; set; }

        private EntityRef<PhysicalExaminationItem> _item;
        [Association(Storage = "_item", IsForeignKey = true, ThisKey = "ItemId", Name = "FK_PhysicalExaminationDetails_PhysicalExaminationItems")]
        public PhysicalExaminationItem ExaminationItem
        {
            get { return _item.Entity; }
            set { _item.Entity = value; }
        }

        [Column]
        public string ItemValue { get; set; }

        [Column(IsVersion=true, IsDbGenerated=true)]
        public byte[] RowVersion { get; set; }
        #endregion

        #region IDataErrorInfo Members

        public string Error
        {
            get { return null; }
        }

        public string this[string columnName]
        {
            get 
            {
                // A null or empty ItemValue yields a message, and every other column is treated as
                // valid.
                if (columnName == "ItemValue" && string.IsNullOrEmpty(ItemValue))
                    return "请填写检查结果";

                return null;
            }
        }

        #endregion

    }
}
