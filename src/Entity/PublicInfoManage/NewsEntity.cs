/*
 * Holds one news item with headings, body, view count, release time, enabled flag and audit
 * fields. Create and Modify set only the key and one timestamp, and the caller fills the user ids
 * and names.
 */
using System;

namespace LeaRun.Application.Entity.PublicInfoManage
{
    /// <summary>
    /// 新闻公告
    /// </summary>
    public class NewsEntity
    {
        public string NewsId { get; set; }
        public int? TypeId { get; set; }
        public string Category { get; set; }
        public string FullHead { get; set; }
        public string FullHeadColor { get; set; }
        public string BriefHead { get; set; }
        public string AuthorName { get; set; }
        public string NewsContent { get; set; }
        /// <summary>
        /// PV is a nullable count that no method here increments.
        /// </summary>
        public int? PV { get; set; }
        /// <summary>
        /// ReleaseTime is set apart from CreateDate, and Create does not fill it.
        /// </summary>
        public DateTime? ReleaseTime { get; set; }
        public int? SortCode { get; set; }
        public int? EnabledMark { get; set; }
        public DateTime? CreateDate { get; set; }
        public string CreateUserId { get; set; }
        public string CreateUserName { get; set; }
        public DateTime? ModifyDate { get; set; }
        public string ModifyUserId { get; set; }
        public string ModifyUserName { get; set; }

        public void Create()
        {
            this.NewsId = Guid.NewGuid().ToString();
            this.CreateDate = DateTime.Now;
        }

        /// <summary>
        /// Keeps keyValue as NewsId and stamps ModifyDate, leaving CreateDate as loaded.
        /// </summary>
        public void Modify(string keyValue)
        {
            this.NewsId = keyValue;
            this.ModifyDate = DateTime.Now;
        }
    }
}
