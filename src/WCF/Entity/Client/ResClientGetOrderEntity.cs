/*
 * Holds one order's full detail: IDs and names for customers A, B and C, trace users A and B and
 * the seller, the creation date, and nested Accept, OrderHead and State objects plus an OrderGoods
 * list. Unlike the list entities it has no SellerTelphone or flat state integers.
 */
using System.Collections.Generic;

namespace LeaRun.Application.WCF.Entity.Client
{
    /// <summary>
    /// 订单详情返回实体
    /// </summary>
    public class ResClientGetOrderEntity
    {
        public string OrderId { get; set; }
        public string OrderCode { get; set; }
        public string CustomerBId { get; set; }
        public string CustomerBName { get; set; }
        public string CustomerCId { get; set; }
        public string CustomerCName { get; set; }
        public string TraceUserBId { get; set; }
        public string TraceUserBName { get; set; }
        public string SellerId { get; set; }
        public string SellerName { get; set; }
        public string CreateDate { get; set; }
        public string TraceUserAId { get; set; }
        public string TraceUserAName { get; set; }
        public string CustomerAId { get; set; }
        public string CustomerAName { get; set; }
        /// <summary>
        /// The three nested objects and the goods list are null after GetEntity, so each must be
        /// assigned before its members are set.
        /// </summary>
        public Accept Accept { get; set; }
        public OrderHead OrderHead { get; set; }
        public List<OrderGoods> OrderGoods { get; set; }
        public State State { get; set; }

        public static ResClientGetOrderEntity GetEntity()
        {
            return new ResClientGetOrderEntity();
        }
    }
}
