/*
 * One channel as an id, a name and a sort code that may be null.
 */
namespace LeaRun.Application.WCF.Entity.FactoryBase
{
    /// <summary>
    /// 渠道
    /// </summary>
    public class channel
    {
        public string channelId { get; set; }
        public string channelName { get; set; }
        public int? sortCode { get; set; }
    }
}
