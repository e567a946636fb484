/*
 * Carries manageId, userId, a device number and the CartIds to act on. device is a plain int that
 * defaults to 0.
 */
using System.Collections.Generic;

namespace LeaRun.Application.WCF.Entity.Client
{
    /// <summary>
    /// 购物车列表请求
    /// </summary>
    public class ReqClientEditListCutEntity
    {
        public string manageId { get; set; }
        public string userId { get; set; }
        public int device { get; set; }
        public List<string> CartIds { get; set; }
    }
}
