/*
 * Sets the stock of one product found by GoodsNo. StockQuantity is nullable, so it can be omitted.
 */
namespace LeaRun.Application.WCF.Entity.FactoryBase
{
    /// <summary>
    /// 产品库存
    /// </summary>
    public class EditStock
    {
        public string GoodsNo { get; set; }
        public int? StockQuantity { get; set; }
    }
}
