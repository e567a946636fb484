/*
 * Gives the client view of a news item. ReleaseTime is a string here rather than the DateTime? of
 * NewsEntity, so its format is set when the object is filled.
 */
namespace LeaRun.Application.WCF.Entity.Client
{
    /// <summary>
    /// 新闻公告
    /// </summary>
    public class News
    {
        public string NewsId { get; set; }
        public string FullHead { get; set; }
        public string FullHeadColor { get; set; }
        public string BriefHead { get; set; }
        public string AuthorName { get; set; }
        public string NewsContent { get; set; }
        public string ReleaseTime { get; set; }
        public int? SortCode { get; set; }
    }
}
