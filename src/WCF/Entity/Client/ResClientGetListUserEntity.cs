/*
 * Holds one row of a client user list: contact ID, user name, avatar, contact name, mobile, role
 * ID and name, check, delete and system flags and creation date.
 */
namespace LeaRun.Application.WCF.Entity.Client
{
    /// <summary>
    /// 用户列表返回实体
    /// </summary>
    public class ResClientGetListUserEntity
    {
        public string CustomerContactId { get; set; }
        public string UserName { get; set; }
        public string Avatar { get; set; }
        public string Contact { get; set; }
        public string Mobile { get; set; }
        public string GroupId { get; set; }
        public string GroupName { get; set; }
        public int CheckMark { get; set; }
        public int DeleteMark { get; set; }
        public string CreateDate { get; set; }
        /// <summary>
        /// A plain int, so an unset value reads as 0.
        /// </summary>
        public int IsSys { get; set; }

        public static ResClientGetListUserEntity GetEntity()
        {
            return new ResClientGetListUserEntity();
        }
    }
}
