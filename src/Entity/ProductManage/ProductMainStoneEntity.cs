/*
 * Links a factory to a main stone through FactoryId and MainStoneId, keyed by ProductMainStoneId.
 */
using System;

namespace LeaRun.Application.Entity.ProductManage
{
    /// <summary>
    /// 工厂产品主石
    /// </summary>
    public class ProductMainStoneEntity
    {
        public string ProductMainStoneId { get; set; }
        public string FactoryId { get; set; }
        public string MainStoneId { get; set; }
        public int? SortCode { get; set; }
        public DateTime? CreateDate { get; set; }
        public DateTime? ModifyDate { get; set; }

        /// <summary>
        /// Replaces any existing key with a fresh GUID and stamps CreateDate from the local clock.
        /// </summary>
        public void Create()
        {
            this.ProductMainStoneId = Guid.NewGuid().ToString();
            this.CreateDate = DateTime.Now;
        }

        /// <summary>
        /// Uses keyValue as the key without checking it and stamps ModifyDate; CreateDate is not
        /// touched.
        /// </summary>
        public void Modify(string keyValue)
        {
            this.ProductMainStoneId = keyValue;
            this.ModifyDate = DateTime.Now;
        }
    }
}
