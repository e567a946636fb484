/*
 * Request carrying StockEntity rows from the ProductManage entities plus an Update flag, a plain
 * bool that is false unless sent.
 */
using LeaRun.Application.Entity.ProductManage;
using System.Collections.Generic;

namespace LeaRun.Application.WCF.Entity.FactoryBase
{
    /// <summary>
    /// 库存请求实体
    /// </summary>
    public class ReqFactoryStockEntity
    {
        public List<StockEntity> Stock { get; set; }
        public bool Update { get; set; }
    }
}
