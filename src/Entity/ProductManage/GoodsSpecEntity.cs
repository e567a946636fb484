/*
 * Holds one spec row tied to a product by ProductId; with no Create helper, callers fill
 * GoodsSpecId and CreateDate themselves.
 */
using System;

namespace LeaRun.Application.Entity.ProductManage
{
    /// <summary>
    /// 款式规格
    /// </summary>
    public class GoodsSpecEntity
    {
        public string GoodsSpecId { get; set; }
        public string ProductId { get; set; }
        public string SpecName { get; set; }
        public string SpecImgUrl { get; set; }
        public int? SortCode { get; set; }
        public DateTime? CreateDate { get; set; }
    }
}
