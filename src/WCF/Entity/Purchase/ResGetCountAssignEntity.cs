/*
 * Wraps the assignment sums and the retrieval sums in one reply.
 */
namespace LeaRun.Application.WCF.Entity.Purchase
{
    /// <summary>
    /// 指派回收数量
    /// </summary>
    public class ResGetCountAssignEntity
    {
        public AssignChoose AssignChoose { get; set; }
        public AssignRetrieve AssignRetrieve { get; set; }

        /// <summary>
        /// Both parts start null; assign them before reading their sums.
        /// </summary>
        public static ResGetCountAssignEntity GetEntity()
        {
            return new ResGetCountAssignEntity();
        }
    }
}
