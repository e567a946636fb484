/*
 * Links a factory to a tag item through FactoryId and TagItemId, keyed by ProductTagItemId.
 */
using System;

namespace LeaRun.Application.Entity.ProductManage
{
    /// <summary>
    /// 工厂产品标签明细
    /// </summary>
    public class ProductTagItemEntity
    {
        public string ProductTagItemId { get; set; }
        public string FactoryId { get; set; }
        public string TagItemId { get; set; }
        public int? SortCode { get; set; }
        public DateTime? CreateDate { get; set; }
        public DateTime? ModifyDate { get; set; }

        /// <summary>
        /// Sets a new GUID key plus a local-time CreateDate. ModifyDate stays unset until Modify
        /// runs.
        /// </summary>
        public void Create()
        {
            this.ProductTagItemId = Guid.NewGuid().ToString();
            this.CreateDate = DateTime.Now;
        }

        /// <summary>
        /// Restores the row's key from keyValue and stamps ModifyDate, so CreateDate is kept only
        /// if it was already loaded into this instance.
        /// </summary>
        public void Modify(string keyValue)
        {
            this.ProductTagItemId = keyValue;
            this.ModifyDate = DateTime.Now;
        }
    }
}
