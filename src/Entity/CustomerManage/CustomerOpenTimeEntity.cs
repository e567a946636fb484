/*
 * Opening settings of one channel for one customer: OpenUnit and OpenDays as given, and a start
 * and an end held as nullable TimeSpan values.
 */
using System;

namespace LeaRun.Application.Entity.CustomerManage
{
    /// <summary>
    /// 客户频道开放时间
    /// </summary>
    public class CustomerOpenTimeEntity
    {
        public string ChannelId { get; set; }
        public string CustomerId { get; set; }
        public int? OpenUnit { get; set; }
        public string OpenDays { get; set; }
        public TimeSpan? OpenTimeStart { get; set; }
        public TimeSpan? OpenTimeEnd { get; set; }
    }
}
