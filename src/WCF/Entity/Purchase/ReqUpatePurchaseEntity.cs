/*
 * Every number is nullable, so each can be left null; ProduceDate is a string and userId names the
 * sender.
 */
namespace LeaRun.Application.WCF.Entity.Purchase
{
    /// <summary>
    /// 修改采购请求
    /// </summary>
    public class ReqUpatePurchaseEntity
    {
        public int? DeleteMark { get; set; }
        public int? EnabledMark { get; set; }
        public int? RealQuantity { get; set; }
        public int? ProduceMark { get; set; }
        public string ProduceDate { get; set; }
        public string userId { get; set; }
    }
}
