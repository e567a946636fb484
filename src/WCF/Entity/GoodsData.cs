/*
 * One goods line of an order: the product and its barcode, mark number, images and coordinate,
 * parameter text, prices and fees, ordered and real quantities, purchase and produce state, and an
 * OrderPurchaseId.
 */
namespace LeaRun.Application.WCF.Entity
{
    /// <summary>
    /// 订单商品明细
    /// </summary>
    public class GoodsData
    {
        public string OrderEntryId { get; set; }
        public string ProductId { get; set; }
        public string ProductCode { get; set; }
        public string ProductName { get; set; }
        public string UnitId { get; set; }
        public string ImgUrl { get; set; }
        public string Barcode { get; set; }
        public int? MarkNum { get; set; }
        public string MarkImgUrl { get; set; }
        public string MarkOriginalImgUrl { get; set; }
        public string MarkCoordinate { get; set; }
        public string Parameter { get; set; }
        public decimal SupplyPrice { get; set; }
        public decimal Price { get; set; }
        /// <summary>
        /// EnterprisePrice and AgentPrice are ints while SupplyPrice and Price are decimals, so
        /// those two hold no fractional part.
        /// </summary>
        public int EnterprisePrice { get; set; }
        public int AgentPrice { get; set; }
        public decimal Fee { get; set; }
        public decimal AddFee { get; set; }
        public int Quantity { get; set; }
        /// <summary>
        /// RealQuantity and PurchaseState can be null; Quantity and ProduceMark cannot and read 0
        /// when unset.
        /// </summary>
        public int? RealQuantity { get; set; }
        public int? PurchaseState { get; set; }
        public string Description { get; set; }
        public int ProduceMark { get; set; }
        public string ProduceDate { get; set; }
        public string OrderPurchaseId { get; set; }
    }
}
