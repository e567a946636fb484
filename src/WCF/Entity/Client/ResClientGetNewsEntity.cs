/*
 * Carries one message's full record: type and category, headings and heading color, author, body,
 * view count, release time, enabled flag and audit fields. Its list counterpart,
 * ResClientGetListNewsEntity, carries only a few of these.
 */
namespace LeaRun.Application.WCF.Entity.Client
{
    /// <summary>
    /// 消息详情返回实体
    /// </summary>
    public class ResClientGetNewsEntity
    {
        public string NewsId { get; set; }
        public int TypeId { get; set; }
        public string Category { get; set; }
        public string FullHead { get; set; }
        public string FullHeadColor { get; set; }
        public string BriefHead { get; set; }
        public string AuthorName { get; set; }
        public string NewsContent { get; set; }
        /// <summary>
        /// A plain int with no increment logic here; the code that fills the entity sets it.
        /// </summary>
        public int PV { get; set; }
        public string ReleaseTime { get; set; }
        public int EnabledMark { get; set; }
        public string CreateDate { get; set; }
        public string CreateUserId { get; set; }
        public string CreateUserName { get; set; }
        public string ModifyDate { get; set; }
        public string ModifyUserId { get; set; }
        public string ModifyUserName { get; set; }

        public static ResClientGetNewsEntity GetEntity()
        {
            return new ResClientGetNewsEntity();
        }
    }
}
