/*
 * A summary row for the purchase order list, holding a subset of the full order view: receiver
 * details, ordered and received totals, state and audit names. It omits the line items, so a
 * client needs the full view to see them.
 */
namespace LeaRun.Application.WCF.Entity.FactoryBase
{
    /// <summary>
    /// 订单入库列表返回实体
    /// </summary>
    public class ResFactoryGetOrderPurchaseList
    {
        public string OrderPurchaseId { get; set; }
        public string OrderCode { get; set; }
        public string AcceptName { get; set; }
        public string AcceptAddress { get; set; }
        public string AcceptMobile { get; set; }
        public int HotMark { get; set; }
        public int TotalQuantity { get; set; }
        public decimal TotalGoldWeight { get; set; }
        public int ReceivedQuantity { get; set; }
        public decimal ReceivedGoldWeight { get; set; }
        public string ContractCode { get; set; }
        public string OrderDate { get; set; }
        public string CheckDate { get; set; }
        /// <summary>
        /// OrderState and EnabledMark are plain ints that default to 0.
        /// </summary>
        public int OrderState { get; set; }
        public int EnabledMark { get; set; }
        public string CreateDate { get; set; }
        public string CreateUserName { get; set; }
        public string ModifyUserId { get; set; }
        public string ModifyUserName { get; set; }
    }
}
