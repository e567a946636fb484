/*
 * One order in a retrieval list, carrying order and customer fields, brand details, the retrieving
 * user's name, and lists of its factories and bag sums.
 */
using System.Collections.Generic;

namespace LeaRun.Application.WCF.Entity.Purchase
{
    /// <summary>
    /// 回收列表
    /// </summary>
    public class ResGetListRetrieveEntity
    {
        public string OrderId { get; set; }
        public string OrderCode { get; set; }
        public string CustomerId { get; set; }
        public string CustomerName { get; set; }
        public int HotMark { get; set; }
        public string CreateDate { get; set; }
        public int BrandSendMark { get; set; }
        public string BrandName { get; set; }
        public string BrandUserNo { get; set; }
        public string RetrieveUserName { get; set; }
        public List<Factorys> Factorys { get; set; }
        public List<OrderBagGoods> OrderBagGoods { get; set; }

        public static ResGetListRetrieveEntity GetEntity()
        {
            // Unlike every other GetEntity method in these entities, this one creates both lists
            // empty, so callers can Add at once and an order with no factories or bags carries
            // empty lists, not null.
            ResGetListRetrieveEntity entity = new ResGetListRetrieveEntity();
            entity.Factorys = new List<Factorys>();
            entity.OrderBagGoods = new List<OrderBagGoods>();
            return entity;
        }
    }
}
