/*
 * Holds one gold-fineness item that a customer takes from a factory. It stores the type and item
 * ids with their names beside them, plus an optional price and a sort order. The names are stored
 * here as copies, and nothing in this class keeps them in step with GoldTypeItemEntity.
 */
using System;

namespace LeaRun.Application.Entity.CustomerManage
{
    /// <summary>
    /// 客户引用的厂家货品成色
    /// </summary>
    public class FactoryProductGoldTypeItemEntity
    {
        public string FactoryProductGoldTypeItemId { get; set; }
        public string CustomerId { get; set; }
        public string FactoryId { get; set; }
        public string GoldTypeId { get; set; }
        public string GoldTypeName { get; set; }
        public string GoldTypeItemId { get; set; }
        public string GoldTypeItemName { get; set; }
        /// <summary>
        /// Nullable, so null means no price was set, which is not the same as a price of 0.
        /// </summary>
        public decimal? Price { get; set; }
        public int? SortCode { get; set; }
        public DateTime? CreateDate { get; set; }
        public DateTime? ModifyDate { get; set; }

        public void Create()
        {
            this.FactoryProductGoldTypeItemId = Guid.NewGuid().ToString();
            this.CreateDate = DateTime.Now;
        }

        public void Modify(string keyValue)
        {
            this.FactoryProductGoldTypeItemId = keyValue;
            this.ModifyDate = DateTime.Now;
        }
    }
}
