/*
 * Holds one row of a message list, using the ID, headings, heading color, enabled flag and release
 * time that ResClientGetNewsEntity also carries.
 */
namespace LeaRun.Application.WCF.Entity.Client
{
    /// <summary>
    /// 消息列表返回实体
    /// </summary>
    public class ResClientGetListNewsEntity
    {
        public string NewsId { get; set; }
        public string FullHead { get; set; }
        public string FullHeadColor { get; set; }
        public string BriefHead { get; set; }
        public int EnabledMark { get; set; }
        /// <summary>
        /// A string, like every date in these entities.
        /// </summary>
        public string ReleaseTime { get; set; }

        public static ResClientGetListNewsEntity GetEntity()
        {
            return new ResClientGetListNewsEntity();
        }
    }
}
