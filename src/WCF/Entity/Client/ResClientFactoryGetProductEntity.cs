/*
 * Holds one product's detail for a client as a flat set of properties plus two nested lists of
 * image and tag albums, with no behaviour beyond a factory.
 */
using System.Collections.Generic;

namespace LeaRun.Application.WCF.Entity.Client
{
    /// <summary>
    /// 产品详情
    /// </summary>
    public class ResClientFactoryGetProductEntity
    {
        public string ProductId { get; set; }
        public string FactoryId { get; set; }
        public string ChannelId { get; set; }
        public string CategoryId { get; set; }
        public string GoldTypeItemId { get; set; }
        public string GoodsNo { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        /// <summary>
        /// Fee and AddFee are nullable and stay null when unset, whereas GoldWeight and GoldWeightB
        /// below are plain decimals that read as 0.
        /// </summary>
        public decimal? Fee { get; set; }
        public decimal? AddFee { get; set; }
        public string FeeUnit { get; set; }
        public decimal GoldWeight { get; set; }
        public decimal GoldWeightB { get; set; }
        public int SortCode { get; set; }
        public int TopMark { get; set; }
        public int NewMark { get; set; }
        public int FineMark { get; set; }
        public int SpecialMark { get; set; }
        public string Size { get; set; }
        public int DownDay { get; set; }
        public string ImgUrl { get; set; }
        public string ZhaiYao { get; set; }
        public string CounterId { get; set; }
        public string CreateDate { get; set; }
        /// <summary>
        /// Both album lists start as null, so code filling them must assign a list before adding
        /// items.
        /// </summary>
        public List<ImageAlbums> ImageAlbums { get; set; }
        public List<TagAlbums> TagAlbums { get; set; }
        public int StockQuantity { get; set; }
        public int Price { get; set; }
        public string Unit { get; set; }
        public int ReserveDay { get; set; }

        /// <summary>
        /// Returns a fresh instance on each call with every property at its default; it does no
        /// lookup or loading.
        /// </summary>
        public static ResClientFactoryGetProductEntity GetEntity()
        {
            return new ResClientFactoryGetProductEntity();
        }
    }
}
