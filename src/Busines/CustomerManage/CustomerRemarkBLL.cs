/*
 * Reads a customer's remark rows from the CustomerRemark table.
 */
using System.Collections.Generic;
using LeaRun.Application.Entity.CustomerManage;
using LeaRun.Data.Repository;

namespace LeaRun.Application.Busines.CustomerManage
{
    /// <summary>
    /// 客户备注
    /// </summary>
    public class CustomerRemarkBLL
    {
        /// <summary>
        /// Returns every remark whose CustomerId equals customerId, in no set order, since the
        /// query has no ORDER BY.
        /// </summary>
        public IEnumerable<CustomerRemarkEntity> GetList(string customerId)
        {
            using (Database db = new Database())
            {
                return db.FindList<CustomerRemarkEntity>(
                    "SELECT * FROM CustomerRemark WHERE CustomerId = @customerId",
                    new { customerId });
            }
        }
    }
}
