/*
 * Request to update stock for several products under one manageId, with one EditStock entry per
 * product.
 */
using System.Collections.Generic;

namespace LeaRun.Application.WCF.Entity.FactoryBase
{
    /// <summary>
    /// 修改产品库存请求实体
    /// </summary>
    public class ReqFactoryEditProductStockEntity
    {
        public string manageId { get; set; }
        public List<EditStock> Stock { get; set; }
    }
}
