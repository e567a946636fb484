/*
 * Carries an edit to one customer contact: its id, optional CheckMark and EnabledMark, and a
 * nested CustomerContact holding the profile fields.
 */
namespace LeaRun.Application.WCF.Entity.Client
{
    /// <summary>
    /// 编辑用户请求
    /// </summary>
    public class ReqClientEditUserEntity
    {
        public string manageId { get; set; }
        public string CustomerContactId { get; set; }
        /// <summary>
        /// Both marks are nullable, so a request can leave either one unset.
        /// </summary>
        public int? CheckMark { get; set; }
        public int? EnabledMark { get; set; }
        /// <summary>
        /// CustomerContact is null unless assigned.
        /// </summary>
        public CustomerContact CustomerContact { get; set; }
    }

    /// <summary>
    /// 用户资料
    /// </summary>
    public class CustomerContact
    {
        public string UserName { get; set; }
        public string UserPassword { get; set; }
        public string Contact { get; set; }
        public int? Gender { get; set; }
        public string Mobile { get; set; }
        public string Tel { get; set; }
        public string QQ { get; set; }
        public string Email { get; set; }
        public string Fax { get; set; }
        public string Wechat { get; set; }
        public string Avatar { get; set; }
        public string SmsMobile { get; set; }
        /// <summary>
        /// GroupId is a plain string, and nothing here checks it against any group.
        /// </summary>
        public string GroupId { get; set; }
        public string Hobby { get; set; }
    }
}
