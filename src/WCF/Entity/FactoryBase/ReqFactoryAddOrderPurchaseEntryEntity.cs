/*
 * One line item of a new purchase order. Number, Length, Width and Print are strings, while
 * GoldWeight, Quantity and SortCode are nullable, so each can be left out.
 */
namespace LeaRun.Application.WCF.Entity.FactoryBase
{
    /// <summary>
    /// 添加订单入库明细请求实体
    /// </summary>
    public class ReqFactoryAddOrderPurchaseEntryEntity
    {
        public string ProductId { get; set; }
        public string Number { get; set; }
        public string Length { get; set; }
        public string Width { get; set; }
        public string Print { get; set; }
        public decimal? GoldWeight { get; set; }
        public int? Quantity { get; set; }
        public int? SortCode { get; set; }
        public string Description { get; set; }
    }
}
