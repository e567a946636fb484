/*
 * Records a stock quantity per factory and goods number, keyed by a GUID.
 */
using System;

namespace LeaRun.Application.Entity.ProductManage
{
    /// <summary>
    /// 产品库存修改临时表
    /// </summary>
    public class TemProductMainEntity
    {
        public string TemProductMainId { get; set; }
        public string FactoryId { get; set; }
        public string GoodsNo { get; set; }
        public int? StockQuantity { get; set; }
        public DateTime? CreateDate { get; set; }

        /// <summary>
        /// Sets only the key and CreateDate; the type has no Modify helper and no ModifyDate field.
        /// </summary>
        public void Create()
        {
            this.TemProductMainId = Guid.NewGuid().ToString();
            this.CreateDate = DateTime.Now;
        }
    }
}
