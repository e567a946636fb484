using System;

namespace LeaRun.Application.Entity.CustomerManage
{
    /// <summary>
    /// 购物车视图（购物车加厂家名称）
    /// </summary>
    public class FlyCartEntity
    {
        /// <summary>
        /// Carries one cart line read from a view that adds FactoryName to the cart row. It has no
        /// Create or Modify, so its key and dates come from whatever fills it. A line belongs to a
        /// customer contact and names a factory, channel, product and gold-fineness item. It also
        /// carries four separate nullable prices, two gold weights, mark and image data, and goods,
        /// stock and user data as text.
        /// </summary>
        public string CartId { get; set; }
        public string CustomerContactId { get; set; }
        public string ChannelId { get; set; }
        public string FactoryId { get; set; }
        public string FactoryName { get; set; }
        public string ProductId { get; set; }
        public string GoodsNo { get; set; }
        public string Barcode { get; set; }
        public string Title { get; set; }
        public string Parameter { get; set; }
        public string CategoryId { get; set; }
        public string GoldTypeItemId { get; set; }
        /// <summary>
        /// Nullable, unlike OrderEntryEntity.Quantity, which is a plain int. Copying a cart line
        /// into an order entry therefore needs an explicit choice for null, such as .Value or ??.
        /// </summary>
        public int? Quantity { get; set; }
        public string Message { get; set; }
        public decimal? SupplyPrice { get; set; }
        public decimal? EnterprisePrice { get; set; }
        public decimal? AgentPrice { get; set; }
        public decimal? Price { get; set; }
        public decimal? GoldWeight { get; set; }
        public decimal? GoldWeightB { get; set; }
        public decimal? Size { get; set; }
        public int? MarkNum { get; set; }
        public string MarkCoordinate { get; set; }
        public string MarkImgUrl { get; set; }
        public string ImgUrl { get; set; }
        public string ProductImgUrl { get; set; }
        public string GoodsData { get; set; }
        public string StockData { get; set; }
        public string UserData { get; set; }
        public int? EnabledMark { get; set; }
        public string EnabledMsg { get; set; }
        public DateTime? CreateDate { get; set; }
        public DateTime? ModifyDate { get; set; }
    }
}
