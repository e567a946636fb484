/*
 * Request to change many products at once. productIds names the products, and deleteMark, title
 * and zhaiYao carry the values to set.
 */
using System.Collections.Generic;

namespace LeaRun.Application.WCF.Entity.FactoryBase
{
    /// <summary>
    /// 批量修改产品请求实体
    /// </summary>
    public class ReqFactoryBatchProductEntity
    {
        public List<string> productIds { get; set; }
        public int? deleteMark { get; set; }
        public string title { get; set; }
        public string zhaiYao { get; set; }
    }
}
