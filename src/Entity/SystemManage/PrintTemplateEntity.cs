/*
 * Holds a print template whose layout is kept as a JSON string in TemplateJson, scoped by
 * CustomerId and ChannelId. With no Create or Modify helper, callers set PrintId and both dates.
 */
using System;

namespace LeaRun.Application.Entity.SystemManage
{
    /// <summary>
    /// 打印模板
    /// </summary>
    public class PrintTemplateEntity
    {
        public string PrintId { get; set; }
        public int? PrintType { get; set; }
        public string CustomerId { get; set; }
        public string ChannelId { get; set; }
        public string Title { get; set; }
        public string TemplateJson { get; set; }
        public int? SysMark { get; set; }
        public int? DeleteMark { get; set; }
        public int? SortCode { get; set; }
        public DateTime? CreateDate { get; set; }
        public DateTime? ModifyDate { get; set; }
    }
}
