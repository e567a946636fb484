/*
 * Holds one line of an order, tied to it by OrderId. It names a factory, channel, category,
 * gold-fineness item and product, with copied product code and name, and carries mark data, images
 * and size. It also has a free-text parameter, goods, stock and user data, four prices, two fees
 * and two gold weights. Only Create exists, and it sets a new GUID key and CreateDate.
 */
using System;

namespace LeaRun.Application.Entity.CustomerManage
{
    /// <summary>
    /// 订单分录
    /// </summary>
    public class OrderEntryEntity
    {
        public string OrderEntryId { get; set; }
        public string OrderId { get; set; }
        public string FactoryId { get; set; }
        public string ChannelId { get; set; }
        public string GoldTypeItemId { get; set; }
        public string CategoryId { get; set; }
        public string ProductId { get; set; }
        public string ProductCode { get; set; }
        public string ProductName { get; set; }
        public string UnitId { get; set; }
        public string Barcode { get; set; }
        public int? MarkNum { get; set; }
        public string MarkCoordinate { get; set; }
        public string MarkImgUrl { get; set; }
        public string ImgUrl { get; set; }
        public decimal? Size { get; set; }
        public string Parameter { get; set; }
        public string GoodsData { get; set; }
        public string StockData { get; set; }
        public string UserData { get; set; }
        public string Description { get; set; }
        public decimal? SupplyPrice { get; set; }
        public decimal? EnterprisePrice { get; set; }
        public decimal? AgentPrice { get; set; }
        public decimal? Price { get; set; }
        public decimal? Fee { get; set; }
        public decimal? AddFee { get; set; }
        /// <summary>
        /// Plain int, unlike RealQuantity, so an entry always has an ordered quantity (0 if never
        /// set), while RealQuantity stays null until it is recorded.
        /// </summary>
        public int Quantity { get; set; }
        public int? RealQuantity { get; set; }
        public decimal? GoldWeight { get; set; }
        public decimal? GoldWeightB { get; set; }
        public int? PurchaseState { get; set; }
        public DateTime? CreateDate { get; set; }

        public void Create()
        {
            this.OrderEntryId = Guid.NewGuid().ToString();
            this.CreateDate = DateTime.Now;
        }
    }
}
