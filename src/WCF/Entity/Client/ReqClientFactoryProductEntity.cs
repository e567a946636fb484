/*
 * Carries a FactoryContactId, an optional DeleteMark and a nested FactoryData object that is null
 * unless assigned.
 */
namespace LeaRun.Application.WCF.Entity.Client
{
    /// <summary>
    /// 客户引用工厂产品设置请求
    /// </summary>
    public class ReqClientFactoryProductEntity
    {
        public string manageId { get; set; }
        public string FactoryContactId { get; set; }
        public int? DeleteMark { get; set; }
        public FactoryData FactoryData { get; set; }
    }
}
