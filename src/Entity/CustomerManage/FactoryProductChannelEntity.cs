/*
 * Holds one channel that a customer has taken from a factory, linked by customer, factory and
 * channel ids, with a copied channel name and a sort order. Create and Modify only set the key and
 * a timestamp.
 */
using System;

namespace LeaRun.Application.Entity.CustomerManage
{
    /// <summary>
    /// 客户引用的厂家货品渠道
    /// </summary>
    public class FactoryProductChannelEntity
    {
        public string FactoryProductChannelId { get; set; }
        public string CustomerId { get; set; }
        public string FactoryId { get; set; }
        public string ChannelId { get; set; }
        public string ChannelName { get; set; }
        public int? SortCode { get; set; }
        public DateTime? CreateDate { get; set; }
        public DateTime? ModifyDate { get; set; }

        /// <summary>
        /// Replaces any existing key with a new GUID string and stamps local time; ModifyDate stays
        /// null.
        /// </summary>
        public void Create()
        {
            this.FactoryProductChannelId = Guid.NewGuid().ToString();
            this.CreateDate = DateTime.Now;
        }

        public void Modify(string keyValue)
        {
            this.FactoryProductChannelId = keyValue;
            this.ModifyDate = DateTime.Now;
        }
    }
}
