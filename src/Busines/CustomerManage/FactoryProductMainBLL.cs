using System.Collections.Generic;
using LeaRun.Application.Entity.CustomerManage;

namespace LeaRun.Application.Busines.CustomerManage
{
    /// <summary>
    /// 客户引用的工厂产品
    /// </summary>
    public class FactoryProductMainBLL
    {
        /// <summary>
        /// The customer's rows for one factory; with a null or empty factoryId, the rows for all
        /// of the customer's factories.
        /// </summary>
        public IEnumerable<FactoryProductMainEntity> GetList(string customerId, string factoryId = null)
        {
            return Query.ByCustomerAndFactory<FactoryProductMainEntity>("FactoryProductMain", customerId, factoryId, " ORDER BY SortCode");
        }
    }
}
