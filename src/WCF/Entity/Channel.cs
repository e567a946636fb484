/*
 * Holds a channel id and name, with a non-nullable SortCode that defaults to 0.
 */
namespace LeaRun.Application.WCF.Entity
{
    /// <summary>
    /// 频道
    /// </summary>
    public class Channel
    {
        public string ChannelId { get; set; }
        public string ChannelName { get; set; }
        public int SortCode { get; set; }
    }
}
