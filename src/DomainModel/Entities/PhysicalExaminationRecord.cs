/*
 * Maps rows of PhysicalExaminationRecords, with a database-generated Id and a RowVersion
 * concurrency stamp, and reports validation errors through IDataErrorInfo. Only a missing
 * ExaminationDate produces a message.
 */
using System;
using System.ComponentModel;
using System.Data.Linq.Mapping;

namespace DomainModel.Entities
{
    [Table(Name = "PhysicalExaminationRecords")]
    public class PhysicalExaminationRecord : IDataErrorInfo
    {
        #region 属性

        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
        public int Id { get; set; }

        [Column]
        public string UserName { get; set; }

        [Column]
        public DateTime? ExaminationDate { get; set; }

        [Column(IsVersion = true, IsDbGenerated = true)]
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
                // Every other column, and ExaminationDate once it is set, gives null, meaning no
                // error. Error is always null, so no error is reported for the record as a whole.
                if (columnName == "ExaminationDate" && ExaminationDate == null)
                    return "请填写体检日期";
                return null;
            }
        }

        #endregion
    }
}
