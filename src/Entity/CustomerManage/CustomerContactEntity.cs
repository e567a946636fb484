/*
 * A customer's client-side user: login name and password, profile and contact fields, a GroupId,
 * an SMS number, nullable status marks, and create and modify audit fields. The class has no
 * Create or Modify helper, so it fills none of its keys or dates.
 */
using System;

namespace LeaRun.Application.Entity.CustomerManage
{
    /// <summary>
    /// 客户联系人（客户端用户）
    /// </summary>
    public class CustomerContactEntity
    {
        public string CustomerContactId { get; set; }
        public string CustomerId { get; set; }
        public string UserName { get; set; }
        public string UserPassword { get; set; }
        public string Avatar { get; set; }
        public string Contact { get; set; }
        public int? Gender { get; set; }
        public string Mobile { get; set; }
        public string Tel { get; set; }
        public string Fax { get; set; }
        public string QQ { get; set; }
        public string Email { get; set; }
        public string Wechat { get; set; }
        public string Hobby { get; set; }
        public string GroupId { get; set; }
        public string SmsMobile { get; set; }
        /// <summary>
        /// CheckMark, IsSys, DeleteMark and EnabledMark are all int?, so each can hold null as a
        /// third state besides 0 and nonzero values.
        /// </summary>
        public int? CheckMark { get; set; }
        public int? IsSys { get; set; }
        public int? DeleteMark { get; set; }
        public int? EnabledMark { get; set; }
        public DateTime? CreateDate { get; set; }
        public string CreateUserId { get; set; }
        public string CreateUserName { get; set; }
        public DateTime? ModifyDate { get; set; }
    }
}
