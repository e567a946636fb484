/*
 * Carries an add-to-cart request made of manageId and userId strings plus a list of Products, one
 * entry per line to add.
 */
using System.Collections.Generic;

namespace LeaRun.Application.WCF.Entity.Client
{
    /// <summary>
    /// 添加购物车请求
    /// </summary>
    public class ReqClientAddCartEntity
    {
        public string manageId { get; set; }
        public string userId { get; set; }
        public List<Products> Products { get; set; }
    }

    /// <summary>
    /// 加入购物车的商品
    /// </summary>
    public class Products
    {
        public string ChannelId { get; set; }
        /// <summary>
        /// Quantity is nullable, so an omitted value arrives as null rather than 0.
        /// </summary>
        public int? Quantity { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// StockData, GoodsData and UserData are plain strings, and this class models no structure
        /// inside them.
        /// </summary>
        public string StockData { get; set; }
        public string GoodsData { get; set; }
        public string UserData { get; set; }
        public string ImgUrl { get; set; }
        public string MarkCoordinate { get; set; }
        public int? MarkNum { get; set; }
        public string MarkImgUrl { get; set; }
        /// <summary>
        /// The weights and Size are nullable decimals and stay null when not sent.
        /// </summary>
        public decimal? GoldWeight { get; set; }
        public decimal? GoldWeightB { get; set; }
        public decimal? Size { get; set; }
    }
}
