/*
 * One pushed message between a sender id and a recipient id, with its text, its creation date and
 * a ReadStatus int that is 0 until set.
 */
namespace LeaRun.Application.WCF.Entity.Common
{
    /// <summary>
    /// 推送消息
    /// </summary>
    public class ResIMContentEntity
    {
        public string ContentId { get; set; }
        public string SendId { get; set; }
        public string ToId { get; set; }
        public string MsgContent { get; set; }
        public string CreateDate { get; set; }
        public int ReadStatus { get; set; }

        public static ResIMContentEntity GetEntity()
        {
            return new ResIMContentEntity();
        }
    }
}
