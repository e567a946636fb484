/*
 * A category entry tied to both a CustomerId and a FactoryId, carrying a CategoryId, its name,
 * ParentId and a nullable SortCode. Create and Modify manage the row's own key and timestamps.
 */
using System;

namespace LeaRun.Application.Entity.CustomerManage
{
    /// <summary>
    /// 客户引用的厂家货品分类
    /// </summary>
    public class FactoryProductCategoryEntity
    {
        public string FactoryProductCategoryId { get; set; }
        public string CustomerId { get; set; }
        public string FactoryId { get; set; }
        public string CategoryId { get; set; }
        public string CategoryName { get; set; }
        public string ParentId { get; set; }
        public int? SortCode { get; set; }
        public DateTime? CreateDate { get; set; }
        public DateTime? ModifyDate { get; set; }

        /// <summary>
        /// The new Guid string key is separate from CategoryId; CreateDate is set from the local
        /// clock.
        /// </summary>
        public void Create()
        {
            this.FactoryProductCategoryId = Guid.NewGuid().ToString();
            this.CreateDate = DateTime.Now;
        }

        /// <summary>
        /// Only the row key and ModifyDate change; CategoryId and CreateDate stay as they were.
        /// </summary>
        public void Modify(string keyValue)
        {
            this.FactoryProductCategoryId = keyValue;
            this.ModifyDate = DateTime.Now;
        }
    }
}
