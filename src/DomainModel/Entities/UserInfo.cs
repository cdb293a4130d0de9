/*
 * Plain container, not mapped to any table, that groups a user's membership account, profile row
 * and authorities so they can be passed around together.
 */
using System.Collections.Generic;
using System.Web.Security;

namespace DomainModel.Entities
{
    public class UserInfo
    {
        #region 属性

        public MembershipUser Account
        {
            get;
            set;
        }

        public UserProfile Profile
        {
            get;
            set;
        }

        public IEnumerable<Authority> Authorities
        {
            get;
            set;
        }

        #endregion
    }
}
