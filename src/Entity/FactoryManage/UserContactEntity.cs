/*
 * Holds one login user of a factory, with contact details, an avatar, SysMark and DeleteMark
 * flags, and a creation time. It has no methods, so its key and CreateDate are set by the caller.
 */
using System;

namespace LeaRun.Application.Entity.FactoryManage
{
    /// <summary>
    /// 工厂用户
    /// </summary>
    public class UserContactEntity
    {
        public string UserContactId { get; set; }
        public string FactoryId { get; set; }
        public string UserName { get; set; }
        public string UserPassword { get; set; }
        public string Contact { get; set; }
        public int? Gender { get; set; }
        public string Mobile { get; set; }
        public string Tel { get; set; }
        public string QQ { get; set; }
        public string Email { get; set; }
        public string Avatar { get; set; }
        public int? SysMark { get; set; }
        public int? DeleteMark { get; set; }
        public DateTime? CreateDate { get; set; }
    }
}
