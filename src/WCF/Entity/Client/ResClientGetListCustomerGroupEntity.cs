/*
 * Holds one row of a customer role list, a subset of ResClientGetCustomerGroupEntity's properties
 * without the Authorize list or audit user fields.
 */
namespace LeaRun.Application.WCF.Entity.Client
{
    /// <summary>
    /// 客户角色列表返回实体
    /// </summary>
    public class ResClientGetListCustomerGroupEntity
    {
        public string GroupId { get; set; }
        public string SysGroupId { get; set; }
        public string GroupName { get; set; }
        /// <summary>
        /// Plain ints, so unset flags read as 0.
        /// </summary>
        public int IsSys { get; set; }
        public int DeleteMark { get; set; }
        public string CreateDate { get; set; }
        public int? Layer { get; set; }

        public static ResClientGetListCustomerGroupEntity GetEntity()
        {
            return new ResClientGetListCustomerGroupEntity();
        }
    }
}
