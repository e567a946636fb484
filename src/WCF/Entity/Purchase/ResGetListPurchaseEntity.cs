/*
 * One order waiting for purchase, with its customer, marks, creation date, ChooseUserName, and its
 * gold type and channel groups.
 */
using System.Collections.Generic;

namespace LeaRun.Application.WCF.Entity.Purchase
{
    /// <summary>
    /// 待采购订单列表
    /// </summary>
    public class ResGetListPurchaseEntity
    {
        public string OrderId { get; set; }
        public string OrderCode { get; set; }
        public string CustomerId { get; set; }
        public string CustomerName { get; set; }
        public int HotMark { get; set; }
        public string CreateDate { get; set; }
        public int BrandSendMark { get; set; }
        public string ChooseUserName { get; set; }
        public List<PurchaseGoodsData> GoodsData { get; set; }

        /// <summary>
        /// GoodsData stays null until the caller assigns it.
        /// </summary>
        public static ResGetListPurchaseEntity GetEntity()
        {
            return new ResGetListPurchaseEntity();
        }
    }
}
