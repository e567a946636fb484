/*
 * Holds one shipment of an order: carrier ID and name, tracking number, fee, state, creation date
 * and a list of OrderExpressEntry items.
 */
using System.Collections.Generic;

namespace LeaRun.Application.WCF.Entity.Client
{
    /// <summary>
    /// 订单物流列表返回实体
    /// </summary>
    public class ResClientGetListOrderExpressEntity
    {
        public string OrderExpressId { get; set; }
        public string ExpressId { get; set; }
        public string ExpressName { get; set; }
        public string ExpressNo { get; set; }
        /// <summary>
        /// A decimal, so fees keep exact base-10 values.
        /// </summary>
        public decimal ExpressFee { get; set; }
        public int ExpressState { get; set; }
        public string CreateDate { get; set; }
        /// <summary>
        /// Null after GetEntity until a list is assigned.
        /// </summary>
        public List<OrderExpressEntry> OrderExpressEntry { get; set; }

        public static ResClientGetListOrderExpressEntity GetEntity()
        {
            return new ResClientGetListOrderExpressEntity();
        }
    }
}
