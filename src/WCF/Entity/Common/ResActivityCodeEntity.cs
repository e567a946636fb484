/*
 * Activity code returned to a caller, linking a sender user id and a receiver user id with a code
 * number, type and link. GetEntity yields an empty instance with CodeType at 0.
 */
namespace LeaRun.Application.WCF.Entity.Common
{
    /// <summary>
    /// 活动码
    /// </summary>
    public class ResActivityCodeEntity
    {
        public string CodeId { get; set; }
        public string CodeNo { get; set; }
        public int CodeType { get; set; }
        public string FromUserId { get; set; }
        public string ToUserId { get; set; }
        public string LinkUrl { get; set; }
        public string CreateDate { get; set; }

        public static ResActivityCodeEntity GetEntity()
        {
            return new ResActivityCodeEntity();
        }
    }
}
