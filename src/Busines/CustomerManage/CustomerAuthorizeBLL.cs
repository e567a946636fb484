using System.Collections.Generic;
using LeaRun.Application.Entity.CustomerManage;
using LeaRun.Data.Repository;

namespace LeaRun.Application.Busines.CustomerManage
{
    /// <summary>
    /// 客户用户组权限
    /// </summary>
    public class CustomerAuthorizeBLL
    {
        /// <summary>
        /// The rights of a user group, ordered by NavName so that the rows of one menu follow
        /// each other.
        /// </summary>
        public IEnumerable<CustomerAuthorizeEntity> GetList(string groupId)
        {
            using (Database db = new Database())
            {
                return db.FindList<CustomerAuthorizeEntity>(
                    "SELECT * FROM CustomerAuthorize WHERE GroupId = @groupId ORDER BY NavName",
                    new { groupId });
            }
        }
    }
}
