/*
 * Request shapes for editing an existing purchase order. The top-level request names the order and
 * the user, and it may carry changed header fields in an OrderPurchase object, status values and a
 * list of OrderPurchaseEntry line changes. Nearly every value is nullable, so a field left out
 * stays null and can be told apart from an explicit 0.
 */
using System.Collections.Generic;

namespace LeaRun.Application.WCF.Entity.FactoryBase
{
    /// <summary>
    /// 编辑订单入库请求实体
    /// </summary>
    public class ReqFactoryEditOrderPurchase
    {
        public string OrderPurchaseId { get; set; }
        public string userId { get; set; }
        public OrderPurchase OrderPurchase { get; set; }
        /// <summary>
        /// These are nullable status fields, and null means the request did not send a value.
        /// </summary>
        public int? EnabledMark { get; set; }
        public int? DeleteMark { get; set; }
        public int? OrderState { get; set; }
        public List<OrderPurchaseEntry> OrderPurchaseEntry { get; set; }
    }

    /// <summary>
    /// 订单入库主表修改内容
    /// </summary>
    public class OrderPurchase
    {
        public string Description { get; set; }
        public string Lettering { get; set; }
        public string Certificate { get; set; }
        public string GoldTag { get; set; }
        public int? HotMark { get; set; }
        public string AbstractInfo { get; set; }
        public string ContractCode { get; set; }
        public int? SortCode { get; set; }
    }

    /// <summary>
    /// 订单入库明细修改内容
    /// </summary>
    public class OrderPurchaseEntry
    {
        public string OrderPurchaseEntryId { get; set; }
        public int? DeleteMark { get; set; }
        public int? EnabledMark { get; set; }
        public string Number { get; set; }
        public string Length { get; set; }
        public string Width { get; set; }
        public string Print { get; set; }
        public decimal? GoldWeight { get; set; }
        public int? Quantity { get; set; }
        public int? SortCode { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// RealQuantity and RealTotalGoldWeight have no counterpart in the add-entry request.
        /// </summary>
        public int? RealQuantity { get; set; }
        public decimal? RealTotalGoldWeight { get; set; }
    }
}
