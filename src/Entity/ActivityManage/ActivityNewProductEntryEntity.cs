/*
 * Property holder for one product entry of a new-product activity, carrying the product, factory,
 * channel, goods number, display texts and image. It has no helper that sets its key or dates.
 */
using System;

namespace LeaRun.Application.Entity.ActivityManage
{
    /// <summary>
    /// 产品上新活动明细
    /// </summary>
    public class ActivityNewProductEntryEntity
    {
        public string NewProductEntryId { get; set; }
        public string NewProductId { get; set; }
        public string ProductId { get; set; }
        public string FactoryId { get; set; }
        public string ChannelId { get; set; }
        public string GoodsNo { get; set; }
        public string Title { get; set; }
        public string ImgUrl { get; set; }
        public string ZhaiYao { get; set; }
        public string Content { get; set; }
        public int? SortCode { get; set; }
        /// <summary>
        /// ClickCount is int?, and C# lifted addition keeps null: null + 1 is still null, so
        /// incrementing an unset count does not make it 1.
        /// </summary>
        public int? ClickCount { get; set; }
        public int? DeleteMark { get; set; }
        public DateTime? CreateDate { get; set; }
        public DateTime? ModifyDate { get; set; }
    }
}
