/*
 * One order in an assignment list: order code, customer, HotMark, BrandSendMark, brand name and
 * user number, and creation date, plus the order's factories and per-channel sums.
 */
using System.Collections.Generic;

namespace LeaRun.Application.WCF.Entity.Purchase
{
    /// <summary>
    /// 指派回收选货列表
    /// </summary>
    public class ResGetListAssignChooseEntity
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
        public List<Factorys> Factorys { get; set; }
        public List<Channels> Channels { get; set; }

        /// <summary>
        /// The Factorys and Channels lists are left null here, unlike
        /// ResGetListRetrieveEntity.GetEntity, so assign them before adding.
        /// </summary>
        public static ResGetListAssignChooseEntity GetEntity()
        {
            return new ResGetListAssignChooseEntity();
        }
    }
}
