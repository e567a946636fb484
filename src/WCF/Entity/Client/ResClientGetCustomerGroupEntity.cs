/*
 * Carries one customer role: its IDs, name, system and delete flags, audit fields, layer, and the
 * list of Authorize entries granted to it.
 */
using System.Collections.Generic;

namespace LeaRun.Application.WCF.Entity.Client
{
    /// <summary>
    /// 客户角色
    /// </summary>
    public class ResClientGetCustomerGroupEntity
    {
        public string GroupId { get; set; }
        public string SysGroupId { get; set; }
        public string GroupName { get; set; }
        public int IsSys { get; set; }
        public int DeleteMark { get; set; }
        /// <summary>
        /// Null after GetEntity; the same Authorize type appears on ResClientGetUserEntity, so a
        /// change to Authorize affects both.
        /// </summary>
        public List<Authorize> Authorize { get; set; }
        public string CreateDate { get; set; }
        public string CreateUserId { get; set; }
        public string CreateUserName { get; set; }
        public string ModifyDate { get; set; }
        public string ModifyUserId { get; set; }
        public string ModifyUserName { get; set; }
        public int? Layer { get; set; }

        public static ResClientGetCustomerGroupEntity GetEntity()
        {
            return new ResClientGetCustomerGroupEntity();
        }
    }
}
