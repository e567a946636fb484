/*
 * Returns a product's id, title, goods number and image for a lookup by goods number.
 */
namespace LeaRun.Application.WCF.Entity.FactoryBase
{
    /// <summary>
    /// 按货号获取产品返回实体
    /// </summary>
    public class ResFactoryStockGoodsNoEntity
    {
        public string productId { get; set; }
        public string title { get; set; }
        public string goodsNo { get; set; }
        public string imgUrl { get; set; }

        /// <summary>
        /// Every property starts null, and the caller fills them.
        /// </summary>
        public static ResFactoryStockGoodsNoEntity GetEntity()
        {
            return new ResFactoryStockGoodsNoEntity();
        }
    }
}
