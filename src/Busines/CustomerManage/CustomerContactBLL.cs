using System.Collections.Generic;
using LeaRun.Application.Entity.CustomerManage;
using LeaRun.Data.Repository;

namespace LeaRun.Application.Busines.CustomerManage
{
    /// <summary>
    /// 客户联系人（用户）
    /// </summary>
    public class CustomerContactBLL
    {
        public CustomerContactEntity GetEntity(string keyValue)
        {
            using (Database db = new Database())
            {
                return db.FindEntity<CustomerContactEntity>(
                    "SELECT * FROM CustomerContact WHERE CustomerContactId = @keyValue",
                    new { keyValue });
            }
        }

        /// <summary>
        /// The mobile numbers of the customer's managers, to which order SMS go: its contacts
        /// marked IsSys = 1 that are neither disabled nor deleted, each with its SmsMobile, or its
        /// Mobile when SmsMobile is empty; contacts with neither are left out, and
        /// a number shared by several managers comes once.
        /// </summary>
        public IEnumerable<string> GetManageList(string customerId)
        {
            using (Database db = new Database())
            {
                return db.FindList<string>(
                    "SELECT DISTINCT m.Mobile FROM (SELECT COALESCE(NULLIF(TRIM(SmsMobile), ''), NULLIF(TRIM(Mobile), '')) AS Mobile"
                    + " FROM CustomerContact WHERE CustomerId = @customerId AND IsSys = 1"
                    + " AND (EnabledMark IS NULL OR EnabledMark = 1) AND (DeleteMark IS NULL OR DeleteMark = 0)) m"
                    + " WHERE m.Mobile IS NOT NULL",
                    new { customerId });
            }
        }
    }
}
