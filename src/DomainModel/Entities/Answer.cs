/*
 * Maps the Answers table for LINQ to SQL: each property wraps a private field and carries a Column
 * or Association attribute. RowVersion is a database-set version column, and the two EntityRef
 * fields link an answer to a Question through QuestionId and to a UserProfile through
 * PostUserName. Validation through IDataErrorInfo checks only Body.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace DomainModel.Entities
{
    [Table(Name = "Answers")]
    public class Answer : IDataErrorInfo
    {
        #region 数据库表校验字段

        private byte[] _RowVersion;

        /// <summary>
        /// A version column is included in the WHERE clause of updates and deletes, so a row
        /// changed by someone else since loading is reported as a conflict.
        /// </summary>
        [Column(IsVersion = true, IsDbGenerated = true)]
        public byte[] RowVersion
        {
            get { return _RowVersion; }
            set { _RowVersion = value; }
        } 
        #endregion
        #region 属性

        private int _Id;

        /// <summary>
        /// With AutoSync.OnInsert, the key generated by the database is read back into Id after an
        /// insert.
        /// </summary>
        [Column(IsPrimaryKey=true,IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        private int? _QuestionId;

        [Column]
        public int? QuestionId
        {
            get { return _QuestionId; }
            set { _QuestionId = value; }
        }

        private EntityRef<Question> _question;

        /// <summary>
        /// No OtherKey is given, so QuestionId is matched to the primary key of Question. A null
        /// QuestionId leaves Question null.
        /// </summary>
        [Association(Name = "FK_Answers_Questions",IsForeignKey=true,ThisKey="QuestionId",Storage="_question")]
        public Question Question
        {
            get { return _question.Entity; }
            set { _question.Entity = value; }
        }

        private string _Body;

        [Column]
        public string Body
        {
            get { return _Body; }
            set { _Body = value; }
        }

        private string _PostUserName;

        [Column]
        public string PostUserName
        {
            get { return _PostUserName; }
            set { _PostUserName = value; }
        }

        private EntityRef<UserProfile> _userProfile;

        /// <summary>
        /// This link joins on text columns: PostUserName against UserProfile.UserName.
        /// </summary>
        [Association(Name = "FK_Answers_UserProfiles", IsForeignKey = true, ThisKey = "PostUserName", OtherKey = "UserName",Storage="_userProfile")]
        public UserProfile PostUserProfile
        {
            get { return _userProfile.Entity; }
            set { _userProfile.Entity = value; }
        }

        private DateTime? _PostTime;

        [Column]
        public DateTime? PostTime
        {
            get { return _PostTime; }
            set { _PostTime = value; }
        }

        private AnswerState? _State;

        [Column]
        public AnswerState? State
        {
            get { return _State; }
            set { _State = value; }
        }
        #endregion

        #region IDataErrorInfo 成员

        public string Error
        {
            // There is no object-level error; only per-column checks apply.
            get { return null; }
        }

        public string this[string columnName]
        {
            get
            {
                // A null or empty Body returns the required-text message; every other column, or a
                // filled Body, returns null.
                if (columnName == "Body" && string.IsNullOrEmpty(Body))
                    return "请填写正文";
                    return null;
            }
        }

        #endregion
    }
}
