/*
 * Request for a client product list. device is a plain int, while ShareMark is nullable, so an
 * omitted value stays null rather than 0.
 */
namespace LeaRun.Application.WCF.Entity.ClientUser
{
    /// <summary>
    /// 获取产品列表请求
    /// </summary>
    public class ReqClientGetProductListEntity
    {
        public string manageId { get; set; }
        public int device { get; set; }
        public string ChannelId { get; set; }
        public int? ShareMark { get; set; }
    }
}
