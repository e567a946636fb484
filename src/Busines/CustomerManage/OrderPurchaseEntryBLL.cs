/*
 * Reads the line rows of one purchase order from the OrderPurchaseEntry table, one query per call.
 */
using System.Collections.Generic;
using LeaRun.Application.Entity.CustomerManage;
using LeaRun.Data.Repository;

namespace LeaRun.Application.Busines.CustomerManage
{
    /// <summary>
    /// 订单入库明细
    /// </summary>
    public class OrderPurchaseEntryBLL
    {
        /// <summary>
        /// The lines of one purchase order, by SortCode.
        /// </summary>
        public IEnumerable<OrderPurchaseEntryEntity> GetList(string orderPurchaseId)
        {
            // A new Database per call, disposed by the using block when the query ends.
            using (Database db = new Database())
            {
                // Rows with equal SortCode may come in any order.
                return db.FindList<OrderPurchaseEntryEntity>(
                    "SELECT * FROM OrderPurchaseEntry WHERE OrderPurchaseId = @orderPurchaseId ORDER BY SortCode",
                    new { orderPurchaseId });
            }
        }
    }
}
