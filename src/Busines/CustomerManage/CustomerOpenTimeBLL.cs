using System.Collections.Generic;
using LeaRun.Application.Entity.CustomerManage;
using LeaRun.Data.Repository;

namespace LeaRun.Application.Busines.CustomerManage
{
    /// <summary>
    /// 客户频道开放时间
    /// </summary>
    public class CustomerOpenTimeBLL
    {
        /// <summary>
        /// The customer's channel opening times (an empty list when it has none).
        /// </summary>
        public IEnumerable<CustomerOpenTimeEntity> GetList(string customerId)
        {
            using (Database db = new Database())
            {
                return db.FindList<CustomerOpenTimeEntity>(
                    "SELECT * FROM CustomerOpenTime WHERE CustomerId = @customerId",
                    new { customerId });
            }
        }
    }
}
