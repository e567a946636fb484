/*
 * A customer's quote settings as seen by a factory: three nullable discount values, a nullable
 * discount type and a Channel list.
 */
using System.Collections.Generic;

namespace LeaRun.Application.WCF.Entity.FactoryBase
{
    /// <summary>
    /// 客户报价返回实体
    /// </summary>
    public class ResFactoryCustomerQuoteEntity
    {
        public string FactoryContactId { get; set; }
        public string CustomerId { get; set; }
        public string CustomerName { get; set; }
        public decimal? DiamondDiscount { get; set; }
        public decimal? RingDiscount { get; set; }
        public decimal? StockDiscount { get; set; }
        public int? DiamondDiscountType { get; set; }
        public List<Channel> Channel { get; set; }
    }
}
