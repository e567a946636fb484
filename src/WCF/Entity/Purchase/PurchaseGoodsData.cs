/*
 * One gold type item and channel pair of an order, each given by id and name, without goods lines.
 */
namespace LeaRun.Application.WCF.Entity.Purchase
{
    /// <summary>
    /// 采购商品分组
    /// </summary>
    public class PurchaseGoodsData
    {
        public string OrderId { get; set; }
        public string GoldTypeItemId { get; set; }
        public string GoldTypeItemName { get; set; }
        public string ChannelId { get; set; }
        public string ChannelName { get; set; }
    }
}
