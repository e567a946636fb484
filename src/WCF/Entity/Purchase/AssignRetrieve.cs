/*
 * Sums for retrieval: bag count and gold weight, both 0 when unset.
 */
namespace LeaRun.Application.WCF.Entity.Purchase
{
    /// <summary>
    /// 回收数量
    /// </summary>
    public class AssignRetrieve
    {
        public int SumBagNums { get; set; }
        public decimal SumGoldWeight { get; set; }
    }
}
