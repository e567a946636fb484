/*
 * Links a factory to a category through FactoryId and CategoryId. Create stamps a new row and
 * Modify stamps an update, and each writes only the key and one date.
 */
using System;

namespace LeaRun.Application.Entity.ProductManage
{
    /// <summary>
    /// 工厂产品分类
    /// </summary>
    public class ProductCategoryEntity
    {
        public string ProductCategoryId { get; set; }
        public string FactoryId { get; set; }
        public string CategoryId { get; set; }
        public int? SortCode { get; set; }
        public DateTime? CreateDate { get; set; }
        public DateTime? ModifyDate { get; set; }

        public void Create()
        {
            this.ProductCategoryId = Guid.NewGuid().ToString();
            this.CreateDate = DateTime.Now;
        }

        /// <summary>
        /// keyValue becomes the key as given, with no check, and CreateDate is left untouched.
        /// </summary>
        public void Modify(string keyValue)
        {
            this.ProductCategoryId = keyValue;
            this.ModifyDate = DateTime.Now;
        }
    }
}
