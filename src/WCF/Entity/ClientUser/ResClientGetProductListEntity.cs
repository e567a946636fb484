/*
 * One row of the client product list. It holds the same fields as the new-product row plus
 * OriginalImgUrl, ZhaiYao and an ImageAlbums list. GetEntity leaves that list null, so code that
 * reads it must check for null first.
 */
using System.Collections.Generic;
using LeaRun.Application.WCF.Entity.Client;

namespace LeaRun.Application.WCF.Entity.ClientUser
{
    /// <summary>
    /// 产品列表
    /// </summary>
    public class ResClientGetProductListEntity
    {
        public string FactoryId { get; set; }
        public string ProductId { get; set; }
        /// <summary>
        /// ImgUrl and OriginalImgUrl are kept as two separate strings, and nothing here derives one
        /// from the other.
        /// </summary>
        public string ImgUrl { get; set; }
        public string OriginalImgUrl { get; set; }
        public string GoodsNo { get; set; }
        public string Title { get; set; }
        public string ZhaiYao { get; set; }
        public string CreateDate { get; set; }
        public int NewMark { get; set; }
        public int FineMark { get; set; }
        public int SpecialMark { get; set; }
        public string Unit { get; set; }
        public int StockQuantity { get; set; }
        public decimal GoldWeight { get; set; }
        public decimal GoldWeightB { get; set; }
        public decimal AddFee { get; set; }
        public decimal Fee { get; set; }
        public decimal Price { get; set; }
        public int ReserveDay { get; set; }
        public List<ImageAlbums> ImageAlbums { get; set; }

        public static ResClientGetProductListEntity GetEntity()
        {
            return new ResClientGetProductListEntity();
        }
    }
}
