using System.Collections.Generic;
using LeaRun.Application.Entity.CustomerManage;

namespace LeaRun.Application.Busines.CustomerManage
{
    /// <summary>
    /// 客户引用的工厂产品系列标签
    /// </summary>
    public class FactoryProductTagBLL
    {
        /// <summary>
        /// The customer's rows for one factory; with a null or empty factoryId, the rows for all
        /// of the customer's factories.
        /// </summary>
        public IEnumerable<FactoryProductTagEntity> GetList(string customerId, string factoryId = null)
        {
            return Query.ByCustomerAndFactory<FactoryProductTagEntity>("FactoryProductTag", customerId, factoryId);
        }
    }
}
