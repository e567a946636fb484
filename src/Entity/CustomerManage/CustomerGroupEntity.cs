/*
 * A customer user group with an optional SysGroupId, IsSys flag, Layer, delete mark and audit
 * fields. Create and Modify set the GroupId key and the matching local time.
 */
using System;

namespace LeaRun.Application.Entity.CustomerManage
{
    /// <summary>
    /// 客户用户组
    /// </summary>
    public class CustomerGroupEntity
    {
        public string GroupId { get; set; }
        public string SysGroupId { get; set; }
        public string GroupName { get; set; }
        public int? IsSys { get; set; }
        public int? Layer { get; set; }
        public int? DeleteMark { get; set; }
        public DateTime? CreateDate { get; set; }
        public string CreateUserId { get; set; }
        public string CreateUserName { get; set; }
        public DateTime? ModifyDate { get; set; }
        public string ModifyUserId { get; set; }
        public string ModifyUserName { get; set; }

        /// <summary>
        /// Only GroupId and CreateDate are set; CreateUserId and CreateUserName stay unset.
        /// </summary>
        public void Create()
        {
            this.GroupId = Guid.NewGuid().ToString();
            this.CreateDate = DateTime.Now;
        }

        /// <summary>
        /// GroupId becomes keyValue and ModifyDate the local time. CreateDate and the modify user
        /// fields are untouched.
        /// </summary>
        public void Modify(string keyValue)
        {
            this.GroupId = keyValue;
            this.ModifyDate = DateTime.Now;
        }
    }
}
