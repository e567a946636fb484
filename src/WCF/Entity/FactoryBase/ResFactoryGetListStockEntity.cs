/*
 * One row of the stock list returned to a factory, with the names of its stone, gold type and
 * category, plus weights, price, cost and remarks. Weights, Price and Cost are nullable decimals,
 * so totals over rows must handle null values explicitly.
 */
namespace LeaRun.Application.WCF.Entity.FactoryBase
{
    /// <summary>
    /// 库存列表返回实体
    /// </summary>
    public class ResFactoryGetListStockEntity
    {
        public string Barcode { get; set; }
        public string MainStoneName { get; set; }
        public string GoldTypeName { get; set; }
        public string CategoryName { get; set; }
        public string GoodsNo { get; set; }
        public string ImgUrl { get; set; }
        public int? Status { get; set; }
        public decimal? GoldWeight { get; set; }
        public decimal? TotalGoldWeight { get; set; }
        public decimal? Price { get; set; }
        public decimal? Cost { get; set; }
        public string Remarks { get; set; }
        public string CreateDate { get; set; }

        public static ResFactoryGetListStockEntity GetEntity()
        {
            return new ResFactoryGetListStockEntity();
        }
    }
}
