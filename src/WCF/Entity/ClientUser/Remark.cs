/*
 * Associates a remark name with a channel id.
 */
namespace LeaRun.Application.WCF.Entity.ClientUser
{
    /// <summary>
    /// 频道备注
    /// </summary>
    public class Remark
    {
        public string ChannelId { get; set; }
        public string RemarkName { get; set; }
    }
}
