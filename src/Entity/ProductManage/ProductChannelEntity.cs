/*
 * Links a factory to a channel through FactoryId and ChannelId, keyed by ProductChannelId.
 */
using System;

namespace LeaRun.Application.Entity.ProductManage
{
    /// <summary>
    /// 工厂产品渠道
    /// </summary>
    public class ProductChannelEntity
    {
        public string ProductChannelId { get; set; }
        public string FactoryId { get; set; }
        public string ChannelId { get; set; }
        public int? SortCode { get; set; }
        public DateTime? CreateDate { get; set; }
        public DateTime? ModifyDate { get; set; }

        /// <summary>
        /// Create writes a new GUID key and CreateDate only, while Modify reuses the given key and
        /// writes ModifyDate only, so neither resets the other's date.
        /// </summary>
        public void Create()
        {
            this.ProductChannelId = Guid.NewGuid().ToString();
            this.CreateDate = DateTime.Now;
        }

        public void Modify(string keyValue)
        {
            this.ProductChannelId = keyValue;
            this.ModifyDate = DateTime.Now;
        }
    }
}
