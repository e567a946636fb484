/*
 * Pairs a GoldFee with a StartValue and EndValue band and a GoldCategory text. CategoryId is an
 * int here, while CategoryEntity.CategoryId is a string.
 */
namespace LeaRun.Application.Entity.ProductManage
{
    /// <summary>
    /// 品牌工费区间
    /// </summary>
    public class BrandGoldFeeEntity
    {
        public int? CategoryId { get; set; }
        public string GoldCategory { get; set; }
        public decimal? StartValue { get; set; }
        public decimal? EndValue { get; set; }
        public decimal? GoldFee { get; set; }
    }
}
