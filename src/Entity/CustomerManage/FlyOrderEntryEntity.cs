using System;

namespace LeaRun.Application.Entity.CustomerManage
{
    /// <summary>
    /// 订单分录视图（订单分录加订单和采购信息）
    /// </summary>
    public class FlyOrderEntryEntity
    {
        /// <summary>
        /// Carries one order entry joined with fields from its order (OrderCode, OrderState,
        /// CustomerCId and CustomerCName) and from its purchase (OrderPurchaseId, ProduceMark and
        /// ProduceDate). It is read-only, with no Create or Modify. It has fewer fields than
        /// OrderEntryEntity and lacks CategoryId, Size, GoodsData, UserData, EnterprisePrice, Fee
        /// and AddFee.
        /// </summary>
        public string OrderEntryId { get; set; }
        public string OrderId { get; set; }
        public string OrderCode { get; set; }
        /// <summary>
        /// A string, as in OrderEntity, whose Create sets it to 订单有效.
        /// </summary>
        public string OrderState { get; set; }
        public string CustomerCId { get; set; }
        public string CustomerCName { get; set; }
        public string FactoryId { get; set; }
        public string ChannelId { get; set; }
        public string GoldTypeItemId { get; set; }
        public string ProductId { get; set; }
        public string ProductCode { get; set; }
        public string ProductName { get; set; }
        public string UnitId { get; set; }
        public string Barcode { get; set; }
        public int? MarkNum { get; set; }
        public string MarkCoordinate { get; set; }
        public string MarkImgUrl { get; set; }
        public string ImgUrl { get; set; }
        public string Parameter { get; set; }
        public string StockData { get; set; }
        public string Description { get; set; }
        public decimal? SupplyPrice { get; set; }
        public decimal? AgentPrice { get; set; }
        public decimal? Price { get; set; }
        /// <summary>
        /// Plain int, so a value that was never set reads as 0, while RealQuantity stays null until
        /// it is set.
        /// </summary>
        public int Quantity { get; set; }
        public int? RealQuantity { get; set; }
        public decimal? GoldWeight { get; set; }
        public decimal? GoldWeightB { get; set; }
        public int? PurchaseState { get; set; }
        public string OrderPurchaseId { get; set; }
        public int? ProduceMark { get; set; }
        public DateTime? ProduceDate { get; set; }
        public DateTime? CreateDate { get; set; }
    }
}
