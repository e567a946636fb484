/*
 * Sums for assignment: order count, quantity, and GoldWeight and GoldWeightB, each 0 when not set.
 */
namespace LeaRun.Application.WCF.Entity.Purchase
{
    /// <summary>
    /// 指派数量
    /// </summary>
    public class AssignChoose
    {
        public int SumOrderNums { get; set; }
        public int SumQuantity { get; set; }
        public decimal SumGoldWeight { get; set; }
        public decimal SumGoldWeightB { get; set; }
    }
}
