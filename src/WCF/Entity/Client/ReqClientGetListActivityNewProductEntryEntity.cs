/*
 * Carries the single NewProductId whose entries are requested.
 */
namespace LeaRun.Application.WCF.Entity.Client
{
    /// <summary>
    /// 获取产品上新资料列表请求
    /// </summary>
    public class ReqClientGetListActivityNewProductEntryEntity
    {
        public string NewProductId { get; set; }
    }
}
