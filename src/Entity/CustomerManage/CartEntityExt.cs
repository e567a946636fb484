/*
 * Pairs each grouping id with its display name, GoldTypeItemId with GoldTypeItemName and ChannelId
 * with ChannelName, next to an OrderId. The grouped lines themselves are not held here.
 */
namespace LeaRun.Application.Entity.CustomerManage
{
    /// <summary>
    /// 购物车与订单商品分组（按成色和频道）
    /// </summary>
    public class CartEntityExt
    {
        public string OrderId { get; set; }
        public string GoldTypeItemId { get; set; }
        public string GoldTypeItemName { get; set; }
        public string ChannelId { get; set; }
        public string ChannelName { get; set; }
    }
}
