/*
 * Holds one order row for export: the same order properties as ResClientGetListOrderEntity, field
 * for field, plus the list of OrderGoods in that order. The two classes share no base type, so a
 * field added to one is not present in the other until added there too.
 */
using System.Collections.Generic;

namespace LeaRun.Application.WCF.Entity.Client
{
    /// <summary>
    /// 导出订单列表返回实体
    /// </summary>
    public class ResClientGetExportListOrderEntity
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
        public string SellerTelphone { get; set; }
        public string CreateDate { get; set; }
        public string AcceptName { get; set; }
        public string AcceptProvince { get; set; }
        public string AcceptCity { get; set; }
        public string AcceptMobile { get; set; }
        /// <summary>
        /// The C, B and A check states, purchase state and express state are plain ints, so any
        /// left unset read as 0.
        /// </summary>
        public int CheckCState { get; set; }
        public int CheckBState { get; set; }
        public int CheckAState { get; set; }
        public int PurchaseState { get; set; }
        public int ExpressState { get; set; }
        public int TotalQuantity { get; set; }
        public decimal TotalGoldWeight { get; set; }
        public decimal TotalGoldWeightB { get; set; }
        public string OrderState { get; set; }
        public string Lettering { get; set; }
        public string Certificate { get; set; }
        public string GoldTag { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Null after GetEntity; an exporter must assign a list before adding goods.
        /// </summary>
        public List<OrderGoods> OrderGoods { get; set; }

        public static ResClientGetExportListOrderEntity GetEntity()
        {
            return new ResClientGetExportListOrderEntity();
        }
    }
}
