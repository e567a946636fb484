/*
 * Links a factory to a tag through FactoryId and TagId. Create is for new rows and Modify is for
 * updates, and each sets the key plus one timestamp and nothing else.
 */
using System;

namespace LeaRun.Application.Entity.ProductManage
{
    /// <summary>
    /// 工厂产品标签
    /// </summary>
    public class ProductTagEntity
    {
        public string ProductTagId { get; set; }
        public string FactoryId { get; set; }
        public string TagId { get; set; }
        public int? SortCode { get; set; }
        public DateTime? CreateDate { get; set; }
        public DateTime? ModifyDate { get; set; }

        public void Create()
        {
            this.ProductTagId = Guid.NewGuid().ToString();
            this.CreateDate = DateTime.Now;
        }

        /// <summary>
        /// Passing null or an empty string sets ProductTagId to that value, because no check is
        /// made.
        /// </summary>
        public void Modify(string keyValue)
        {
            this.ProductTagId = keyValue;
            this.ModifyDate = DateTime.Now;
        }
    }
}
