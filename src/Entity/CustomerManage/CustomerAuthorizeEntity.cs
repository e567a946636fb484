/*
 * One permission row tying a NavName and ActionType to a GroupId. Create and Modify stamp the
 * ActionId key and the matching local timestamp.
 */
using System;

namespace LeaRun.Application.Entity.CustomerManage
{
    /// <summary>
    /// 客户用户组权限
    /// </summary>
    public class CustomerAuthorizeEntity
    {
        public string ActionId { get; set; }
        public string GroupId { get; set; }
        public string NavName { get; set; }
        public string ActionType { get; set; }
        public DateTime? CreateDate { get; set; }
        public DateTime? ModifyDate { get; set; }

        /// <summary>
        /// A new Guid string becomes the key, and CreateDate is set from the local clock.
        /// </summary>
        public void Create()
        {
            this.ActionId = Guid.NewGuid().ToString();
            this.CreateDate = DateTime.Now;
        }

        /// <summary>
        /// CreateDate is left unchanged; only the key and ModifyDate are replaced.
        /// </summary>
        public void Modify(string keyValue)
        {
            this.ActionId = keyValue;
            this.ModifyDate = DateTime.Now;
        }
    }
}
