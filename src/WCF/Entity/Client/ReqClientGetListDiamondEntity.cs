/*
 * Carries a list of customer id strings; a null list and an empty list are distinct values.
 */
using System.Collections.Generic;

namespace LeaRun.Application.WCF.Entity.Client
{
    /// <summary>
    /// 获取钻石列表请求
    /// </summary>
    public class ReqClientGetListDiamondEntity
    {
        public List<string> stringCustomerIds { get; set; }
    }
}
