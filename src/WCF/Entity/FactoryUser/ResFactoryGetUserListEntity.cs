/*
 * One factory user row in a list: id, name, contact, mobile, sysMark, deleteMark, creation date
 * and avatar, with no password.
 */
namespace LeaRun.Application.WCF.Entity.FactoryUser
{
    /// <summary>
    /// 工厂用户列表返回实体
    /// </summary>
    public class ResFactoryGetUserListEntity
    {
        public string userContactId { get; set; }
        public string userName { get; set; }
        public string contact { get; set; }
        public string mobile { get; set; }
        public int sysMark { get; set; }
        public string createDate { get; set; }
        public int deleteMark { get; set; }
        public string avatar { get; set; }

        /// <summary>
        /// Returns an empty row; sysMark and deleteMark start at 0.
        /// </summary>
        public static ResFactoryGetUserListEntity GetEntity()
        {
            return new ResFactoryGetUserListEntity();
        }
    }
}
