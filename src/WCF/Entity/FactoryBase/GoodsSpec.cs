/*
 * One spec value of a product, linked by ProductId, with a name, an image URL, a sort position and
 * a creation date kept as a string.
 */
namespace LeaRun.Application.WCF.Entity.FactoryBase
{
    /// <summary>
    /// 商品规格值
    /// </summary>
    public class GoodsSpec
    {
        public string GoodsSpecId { get; set; }
        public string ProductId { get; set; }
        public string SpecName { get; set; }
        public string SpecImgUrl { get; set; }
        public int SortCode { get; set; }
        public string CreateDate { get; set; }
    }
}
