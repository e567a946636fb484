/*
 * Carries one ChannelId and lists of factory, category and gold type item ids; a null list and an
 * empty list are distinct values.
 */
using System.Collections.Generic;

namespace LeaRun.Application.WCF.Entity.Client
{
    /// <summary>
    /// 产品搜索请求
    /// </summary>
    public class ReqClientGetProductSearchEntity
    {
        public string manageId { get; set; }
        public string ChannelId { get; set; }
        public List<string> FactoryId { get; set; }
        public List<string> CategoryId { get; set; }
        public List<string> GoldTypeItemId { get; set; }
    }
}
