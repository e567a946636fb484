/*
 * Holds one purchase record for an order entry, linking the order, the entry, the factory,
 * CustomerAId and ScmId. It carries ordered and real quantities, a state, the assigned and chosen
 * users, a production flag with its date, and enabled and delete flags. Create and Modify stamp
 * the key and the matching time; ModifyUserId and CreateUserId are left to the caller.
 */
using System;

namespace LeaRun.Application.Entity.CustomerManage
{
    /// <summary>
    /// 订单采购
    /// </summary>
    public class OrderPurchaseEntity
    {
        public string OrderPurchaseId { get; set; }
        public string OrderId { get; set; }
        public string OrderEntryId { get; set; }
        public string FactoryId { get; set; }
        public string CustomerAId { get; set; }
        public string ScmId { get; set; }
        public int? AutoMark { get; set; }
        /// <summary>
        /// Nullable here, while OrderEntryEntity.Quantity is a plain int. Copying from an entry
        /// needs no conversion, but copying back needs .Value or a fallback.
        /// </summary>
        public int? Quantity { get; set; }
        public int? RealQuantity { get; set; }
        public int? PurchaseState { get; set; }
        public string AssignUserId { get; set; }
        public string ChooseUserId { get; set; }
        public string ChooseUserName { get; set; }
        public int? ProduceMark { get; set; }
        public DateTime? ProduceDate { get; set; }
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
