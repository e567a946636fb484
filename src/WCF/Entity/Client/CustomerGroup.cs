/*
 * Holds a customer group with its Layer and a list of Authorize entries, each a navigation name
 * with its action types.
 */
using System.Collections.Generic;

namespace LeaRun.Application.WCF.Entity.Client
{
    /// <summary>
    /// 客户角色
    /// </summary>
    public class CustomerGroup
    {
        public string GroupId { get; set; }
        public string GroupName { get; set; }
        public int? Layer { get; set; }
        public List<Authorize> Authorize { get; set; }
    }
}
