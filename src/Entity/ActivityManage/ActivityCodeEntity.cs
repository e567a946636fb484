/*
 * Plain property holder for one activity code row. CodeType and CreateDate are nullable, so an
 * unset value reads as null rather than 0 or DateTime.MinValue.
 */
using System;

namespace LeaRun.Application.Entity.ActivityManage
{
    /// <summary>
    /// 活动码
    /// </summary>
    public class ActivityCodeEntity
    {
        public string CodeId { get; set; }
        public string ValueId { get; set; }
        public string CodeNo { get; set; }
        public int? CodeType { get; set; }
        public string FromUserId { get; set; }
        public string ToUserId { get; set; }
        public string LinkUrl { get; set; }
        public DateTime? CreateDate { get; set; }
    }
}
