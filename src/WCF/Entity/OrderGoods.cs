/*
 * Groups an order's goods lines under one gold type item and one channel, each given by id and
 * name, with Quantity, GoldWeight and GoldWeightB for the group.
 */
using System.Collections.Generic;

namespace LeaRun.Application.WCF.Entity
{
    /// <summary>
    /// 订单商品（按成色与频道分组）
    /// </summary>
    public class OrderGoods
    {
        public string GoldTypeItemId { get; set; }
        public string GoldTypeItemName { get; set; }
        public string ChannelId { get; set; }
        public string ChannelName { get; set; }
        public List<GoodsData> GoodsData { get; set; }
        public int Quantity { get; set; }
        public decimal GoldWeight { get; set; }
        public decimal GoldWeightB { get; set; }
    }
}
