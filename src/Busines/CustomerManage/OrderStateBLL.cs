using System.Collections.Generic;
using LeaRun.Application.Entity.CustomerManage;
using LeaRun.Data.Repository;

namespace LeaRun.Application.Busines.CustomerManage
{
    /// <summary>
    /// 订单状态记录
    /// </summary>
    public class OrderStateBLL
    {
        /// <summary>
        /// The state history of an order, oldest first.
        /// </summary>
        public IEnumerable<OrderStateEntity> GetList(string orderId)
        {
            using (Database db = new Database())
            {
                return db.FindList<OrderStateEntity>(
                    "SELECT * FROM OrderState WHERE OrderId = @orderId ORDER BY CreateDate",
                    new { orderId });
            }
        }
    }
}
