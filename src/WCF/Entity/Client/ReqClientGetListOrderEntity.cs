/*
 * Carries only a device number, which defaults to 0.
 */
namespace LeaRun.Application.WCF.Entity.Client
{
    /// <summary>
    /// 获取订单列表请求
    /// </summary>
    public class ReqClientGetListOrderEntity
    {
        public int device { get; set; }
    }
}
