/*
 * Holds a factory's product channel id and name, with SortCode defaulting to 0.
 */
namespace LeaRun.Application.WCF.Entity.Client
{
    /// <summary>
    /// 工厂产品频道
    /// </summary>
    public class FactoryProductChannel
    {
        public string ChannelId { get; set; }
        public string ChannelName { get; set; }
        public int SortCode { get; set; }
    }
}
