/*
 * Holds a channel's string id and name, and has no methods.
 */
namespace LeaRun.Application.Entity.ProductManage
{
    /// <summary>
    /// 渠道
    /// </summary>
    public class ChannelEntity
    {
        public string ChannelId { get; set; }
        public string ChannelName { get; set; }
    }
}
