/*
 * Carries an OrderExpressId and a nested OrderExpress with an express id, name, number and fee.
 */
namespace LeaRun.Application.WCF.Entity.Client
{
    /// <summary>
    /// 订单物流请求
    /// </summary>
    public class ReqClientOrderExpressEntity
    {
        public string OrderExpressId { get; set; }
        public OrderExpress OrderExpress { get; set; }
    }

    /// <summary>
    /// 物流信息
    /// </summary>
    public class OrderExpress
    {
        public string ExpressId { get; set; }
        public string ExpressName { get; set; }
        public string ExpressNo { get; set; }
        /// <summary>
        /// ExpressFee is nullable, so an unset fee stays null rather than 0.
        /// </summary>
        public decimal? ExpressFee { get; set; }
    }
}
