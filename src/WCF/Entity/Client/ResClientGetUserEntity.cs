/*
 * Carries one client user's full record: login name and password, avatar, contact details, hobby,
 * role ID with its Authorize list, SMS number, check and system flags and audit fields.
 */
using System.Collections.Generic;

namespace LeaRun.Application.WCF.Entity.Client
{
    /// <summary>
    /// 用户详情返回实体
    /// </summary>
    public class ResClientGetUserEntity
    {
        public string CustomerContactId { get; set; }
        public string UserName { get; set; }
        public string UserPassword { get; set; }
        public string Avatar { get; set; }
        public string Contact { get; set; }
        /// <summary>
        /// A plain int here, so an unset gender reads as 0, whereas Gender on ReqClientUserEntity
        /// is nullable.
        /// </summary>
        public int Gender { get; set; }
        public string Mobile { get; set; }
        public string Tel { get; set; }
        public string Fax { get; set; }
        public string QQ { get; set; }
        public string Email { get; set; }
        public string Wechat { get; set; }
        public string Hobby { get; set; }
        public string GroupId { get; set; }
        /// <summary>
        /// The same Authorize type as on ResClientGetCustomerGroupEntity, null after GetEntity
        /// until a list is assigned.
        /// </summary>
        public List<Authorize> Authorize { get; set; }
        public string SmsMobile { get; set; }
        public int CheckMark { get; set; }
        public int IsSys { get; set; }
        public string CreateDate { get; set; }
        public string CreateUserId { get; set; }
        public string CreateUserName { get; set; }
        public string ModifyDate { get; set; }

        public static ResClientGetUserEntity GetEntity()
        {
            return new ResClientGetUserEntity();
        }
    }
}
