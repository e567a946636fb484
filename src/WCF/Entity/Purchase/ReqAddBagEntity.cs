/*
 * Request fields for a new bag: counter name, gold type item, optional bag quantity and gold
 * weight, and a userId.
 */
namespace LeaRun.Application.WCF.Entity.Purchase
{
    /// <summary>
    /// 新增包请求
    /// </summary>
    public class ReqAddBagEntity
    {
        public string CounterName { get; set; }
        public string GoldTypeItemId { get; set; }
        public int? BagQuantity { get; set; }
        public decimal? BagGoldWeight { get; set; }
        public string userId { get; set; }
    }
}
