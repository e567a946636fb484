/*
 * Full view of one purchase order, with its header, totals, audit fields and its
 * OrderPurchaseEntry list. Unlike the edit request, its numeric fields are non-nullable, so unset
 * values read as 0 and never as null. Received totals sit beside the ordered totals, letting a
 * client compare them.
 */
using System.Collections.Generic;

namespace LeaRun.Application.WCF.Entity.FactoryBase
{
    /// <summary>
    /// 订单入库返回实体
    /// </summary>
    public class ResFactoryGetOrderPurchase
    {
        public string OrderPurchaseId { get; set; }
        public string AbstractInfo { get; set; }
        public decimal Accounts { get; set; }
        public string AcceptAddress { get; set; }
        public string AcceptMobile { get; set; }
        public string AcceptName { get; set; }
        public string Certificate { get; set; }
        public string ContractCode { get; set; }
        public string ContractFile { get; set; }
        public int DeleteMark { get; set; }
        public string Description { get; set; }
        public int EnabledMark { get; set; }
        public string FactoryId { get; set; }
        public string GoldTag { get; set; }
        public int HotMark { get; set; }
        public string Lettering { get; set; }
        public string OrderCode { get; set; }
        public string OrderDate { get; set; }
        public int OrderState { get; set; }
        /// <summary>
        /// ReceivedAmount, ReceivedGoldWeight and ReceivedQuantity are separate from TotalQuantity
        /// and TotalGoldWeight, and nothing in this class keeps them consistent.
        /// </summary>
        public decimal ReceivedAmount { get; set; }
        public decimal ReceivedGoldWeight { get; set; }
        public int ReceivedQuantity { get; set; }
        public decimal SaleCost { get; set; }
        public int SortCode { get; set; }
        public int TotalQuantity { get; set; }
        public decimal TotalGoldWeight { get; set; }
        public string CheckDate { get; set; }
        public string CreateDate { get; set; }
        public string CreateUserId { get; set; }
        public string CreateUserName { get; set; }
        public string ModifyUserId { get; set; }
        public string ModifyUserName { get; set; }
        public string ModifyDate { get; set; }
        /// <summary>
        /// Null unless the producer assigns it, and this class has no GetEntity helper.
        /// </summary>
        public List<ResOrderPurchaseEntry> OrderPurchaseEntry { get; set; }
    }
}
