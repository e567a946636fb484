/*
 * A customer's link to one factory with a display name, sort and edit marks, three discounts and a
 * discount type. Create and Modify stamp the key and dates.
 */
using System;

namespace LeaRun.Application.Entity.CustomerManage
{
    /// <summary>
    /// 客户引用的厂家
    /// </summary>
    public class FactoryContactEntity
    {
        public string FactoryContactId { get; set; }
        public string CustomerId { get; set; }
        public string FactoryId { get; set; }
        public string FullName { get; set; }
        public int? SortCode { get; set; }
        public int? EditMark { get; set; }
        /// <summary>
        /// DiamondDiscount is the only non-nullable discount, so an object built without Create
        /// holds 0 here, while RingDiscount and StockDiscount start as null.
        /// </summary>
        public decimal DiamondDiscount { get; set; }
        public decimal? RingDiscount { get; set; }
        public decimal? StockDiscount { get; set; }
        public int? DiamondDiscountType { get; set; }
        public DateTime? CreateDate { get; set; }
        public DateTime? ModifyDate { get; set; }

        public void Create()
        {
            this.FactoryContactId = Guid.NewGuid().ToString();
            // A new link therefore starts with a DiamondDiscount of 1 rather than the default 0.
            this.DiamondDiscount = 1;
            this.CreateDate = DateTime.Now;
        }

        /// <summary>
        /// Modify leaves DiamondDiscount, the other discounts and CreateDate as they are.
        /// </summary>
        public void Modify(string keyValue)
        {
            this.FactoryContactId = keyValue;
            this.ModifyDate = DateTime.Now;
        }
    }
}
