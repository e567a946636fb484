/*
 * Holds a factory-side purchase order. It stores the code, delivery name, address and mobile,
 * engraving, certificate and gold tag texts, a summary, accounts, the contract code and file,
 * order and check dates, and an integer state. It also keeps the ordered totals, the received
 * quantity, weight and amount, and a sale cost. Create and Modify stamp the key and the matching
 * time; CreateUserId and ModifyUserId are left to the caller.
 */
using System;

namespace LeaRun.Application.Entity.FactoryManage
{
    /// <summary>
    /// 工厂订单入库
    /// </summary>
    public class FactoryOrderPurchaseEntity
    {
        public string OrderPurchaseId { get; set; }
        public string FactoryId { get; set; }
        public string OrderCode { get; set; }
        public string AcceptName { get; set; }
        public string AcceptAddress { get; set; }
        public string AcceptMobile { get; set; }
        public string Lettering { get; set; }
        public string Certificate { get; set; }
        public string GoldTag { get; set; }
        public int? HotMark { get; set; }
        public string AbstractInfo { get; set; }
        public decimal? Accounts { get; set; }
        public string ContractCode { get; set; }
        public string ContractFile { get; set; }
        public string Description { get; set; }
        public DateTime? OrderDate { get; set; }
        public DateTime? CheckDate { get; set; }
        /// <summary>
        /// An int here, while OrderEntity.OrderState is a string, so states cannot be copied
        /// between the two without a mapping.
        /// </summary>
        public int? OrderState { get; set; }
        public int? TotalQuantity { get; set; }
        public decimal? TotalGoldWeight { get; set; }
        /// <summary>
        /// The received values sit beside the ordered totals and are not derived from them. For
        /// example, 10 ordered and 7 received leaves 3 outstanding only if a caller subtracts them.
        /// </summary>
        public int? ReceivedQuantity { get; set; }
        public decimal? ReceivedGoldWeight { get; set; }
        public decimal? ReceivedAmount { get; set; }
        public decimal? SaleCost { get; set; }
        public int? SortCode { get; set; }
        public int? EnabledMark { get; set; }
        public int? DeleteMark { get; set; }
        public DateTime? CreateDate { get; set; }
        public string CreateUserId { get; set; }
        public DateTime? ModifyDate { get; set; }
        public string ModifyUserId { get; set; }

        public void Create()
        {
            this.OrderPurchaseId = Guid.NewGuid().ToString();
            this.CreateDate = DateTime.Now;
        }

        public void Modify(string keyValue)
        {
            this.OrderPurchaseId = keyValue;
            this.ModifyDate = DateTime.Now;
        }
    }
}
