/*
 * One purchase order with its customer, marks and creation date, its head text in OrderHead, and
 * goods grouped by gold type and channel in OrderGoods.
 */
using System.Collections.Generic;

namespace LeaRun.Application.WCF.Entity.Purchase
{
    /// <summary>
    /// 采购订单
    /// </summary>
    public class ResGetPurchaseEntity
    {
        public string OrderId { get; set; }
        public string OrderCode { get; set; }
        public string CustomerId { get; set; }
        public string CustomerName { get; set; }
        public int HotMark { get; set; }
        public string CreateDate { get; set; }
        public int BrandSendMark { get; set; }
        public OrderHead OrderHead { get; set; }
        public List<OrderGoods> OrderGoods { get; set; }

        /// <summary>
        /// OrderHead and OrderGoods start null.
        /// </summary>
        public static ResGetPurchaseEntity GetEntity()
        {
            return new ResGetPurchaseEntity();
        }
    }
}
