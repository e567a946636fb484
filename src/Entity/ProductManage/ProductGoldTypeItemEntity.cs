/*
 * Links a factory to a gold type item and stores a Price and an AutoExecGoldPriceMark for that
 * pairing; no code here reads or changes either value.
 */
using System;

namespace LeaRun.Application.Entity.ProductManage
{
    /// <summary>
    /// 工厂产品成色
    /// </summary>
    public class ProductGoldTypeItemEntity
    {
        public string ProductGoldTypeItemId { get; set; }
        public string FactoryId { get; set; }
        public string GoldTypeItemId { get; set; }
        public decimal? Price { get; set; }
        public int? AutoExecGoldPriceMark { get; set; }
        public int? SortCode { get; set; }
        public DateTime? CreateDate { get; set; }
        public DateTime? ModifyDate { get; set; }

        /// <summary>
        /// Assigns a new GUID key and CreateDate. Modify instead keeps the passed key and sets
        /// ModifyDate, leaving CreateDate as loaded.
        /// </summary>
        public void Create()
        {
            this.ProductGoldTypeItemId = Guid.NewGuid().ToString();
            this.CreateDate = DateTime.Now;
        }

        public void Modify(string keyValue)
        {
            this.ProductGoldTypeItemId = keyValue;
            this.ModifyDate = DateTime.Now;
        }
    }
}
