/*
 * Holds one entry of a new-product activity, linked by NewProductId to its activity and by
 * ProductId, FactoryId and ChannelId to the product, with text, image, sort and click-count fields
 * and an ImageAlbums list.
 */
using System.Collections.Generic;

namespace LeaRun.Application.WCF.Entity.Client
{
    /// <summary>
    /// 产品资料明细返回实体
    /// </summary>
    public class ResClientGetListActivityNewProductEntryEntity
    {
        public string Avatar { get; set; }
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
        public int SortCode { get; set; }
        /// <summary>
        /// A plain int with no increment logic here; whatever fills the entity sets it.
        /// </summary>
        public int ClickCount { get; set; }
        public int DeleteMark { get; set; }
        public string CreateDate { get; set; }
        public string ModifyDate { get; set; }
        /// <summary>
        /// Uses the same ImageAlbums type as ResClientFactoryGetProductEntity and starts null after
        /// GetEntity.
        /// </summary>
        public List<ImageAlbums> ImageAlbums { get; set; }
        public string CodeNo { get; set; }

        public static ResClientGetListActivityNewProductEntryEntity GetEntity()
        {
            return new ResClientGetListActivityNewProductEntryEntity();
        }
    }
}
