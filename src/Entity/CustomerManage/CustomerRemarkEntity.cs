/*
 * A remark string held with a ChannelId and a CustomerId; it has no id or timestamps of its own.
 */
namespace LeaRun.Application.Entity.CustomerManage
{
    /// <summary>
    /// 客户频道备注
    /// </summary>
    public class CustomerRemarkEntity
    {
        public string ChannelId { get; set; }
        public string CustomerId { get; set; }
        public string Remark { get; set; }
    }
}
