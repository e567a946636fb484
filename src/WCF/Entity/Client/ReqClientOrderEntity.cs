/*
 * Carries an order submission: ids, the cart ids to order, an order head, a delivery Accept and
 * two trace users, each nested object null unless assigned.
 */
using System.Collections.Generic;

namespace LeaRun.Application.WCF.Entity.Client
{
    /// <summary>
    /// 提交订单请求
    /// </summary>
    public class ReqClientOrderEntity
    {
        public string OrderId { get; set; }
        public string manageId { get; set; }
        public string userId { get; set; }
        /// <summary>
        /// ManageIdA is a separate string beside manageId, and nothing here relates the two.
        /// </summary>
        public string ManageIdA { get; set; }
        public List<string> OrderCartIds { get; set; }
        public OrderHead OrderHead { get; set; }
        public Accept Accept { get; set; }
        /// <summary>
        /// TraceUserA and TraceUserB are separate types with the same two-string layout, so neither
        /// can be assigned to the other.
        /// </summary>
        public TraceUserA TraceUserA { get; set; }
        public TraceUserB TraceUserB { get; set; }
    }

    /// <summary>
    /// 跟单员A
    /// </summary>
    public class TraceUserA
    {
        public string TraceUserAId { get; set; }
        public string TraceUserAName { get; set; }
    }

    /// <summary>
    /// 跟单员B
    /// </summary>
    public class TraceUserB
    {
        public string TraceUserBId { get; set; }
        public string TraceUserBName { get; set; }
    }
}
