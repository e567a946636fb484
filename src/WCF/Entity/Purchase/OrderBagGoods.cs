/*
 * Sums for one order bag, keyed by order, bag and gold type item, with a counter name and nullable
 * quantity and gold weight totals.
 */
namespace LeaRun.Application.WCF.Entity.Purchase
{
    /// <summary>
    /// 包内商品汇总
    /// </summary>
    public class OrderBagGoods
    {
        public string OrderId { get; set; }
        public string OrderBagId { get; set; }
        public string GoldTypeItemId { get; set; }
        public string GoldTypeItemName { get; set; }
        public string CounterName { get; set; }
        public int? SumQuantity { get; set; }
        public decimal? SumGoldWeight { get; set; }
    }
}
