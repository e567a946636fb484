/*
 * One order's sums for one channel: quantity and both gold weights, each nullable, so any of them
 * may be null.
 */
namespace LeaRun.Application.WCF.Entity.Purchase
{
    /// <summary>
    /// 订单频道汇总
    /// </summary>
    public class Channels
    {
        public string OrderId { get; set; }
        public string ChannelId { get; set; }
        public string ChannelName { get; set; }
        public int? SumQuantity { get; set; }
        public decimal? SumGoldWeight { get; set; }
        public decimal? SumGoldWeightB { get; set; }
    }
}
