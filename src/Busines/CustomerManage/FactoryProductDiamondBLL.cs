using System.Collections.Generic;
using LeaRun.Application.Entity.CustomerManage;

namespace LeaRun.Application.Busines.CustomerManage
{
    /// <summary>
    /// 客户引用的工厂裸石筛选设置
    /// </summary>
    public class FactoryProductDiamondBLL
    {
        /// <summary>
        /// The customer's rows for one factory; with a null or empty factoryId, the rows for all
        /// of the customer's factories.
        /// </summary>
        public IEnumerable<FactoryProductDiamondEntity> GetList(string customerId, string factoryId = null)
        {
            return Query.ByCustomerAndFactory<FactoryProductDiamondEntity>("FactoryProductDiamond", customerId, factoryId);
        }
    }
}
