/*
 * Carries one message read from a view: sender id, recipient id, text, an integer read status and
 * creation time. It has no methods.
 */
using System;

namespace LeaRun.Application.Entity.MessageManage
{
    /// <summary>
    /// 消息内容(视图)
    /// </summary>
    public class FlyIMContentEntity
    {
        public string ContentId { get; set; }
        public string SendId { get; set; }
        public string ToId { get; set; }
        public string MsgContent { get; set; }
        public int? ReadStatus { get; set; }
        public DateTime? CreateDate { get; set; }
    }
}
