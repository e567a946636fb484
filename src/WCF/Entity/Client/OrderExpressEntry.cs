/*
 * Holds one tracking step as a time string and a remark.
 */
namespace LeaRun.Application.WCF.Entity.Client
{
    /// <summary>
    /// 物流跟踪明细
    /// </summary>
    public class OrderExpressEntry
    {
        public string ExpressTime { get; set; }
        public string ExpressRemark { get; set; }
    }
}
