using System.Collections.Generic;
using LeaRun.Application.Entity.CustomerManage;

namespace LeaRun.Application.Busines.CustomerManage
{
    /// <summary>
    /// 客户引用的工厂产品频道
    /// </summary>
    public class FactoryProductChannelBLL
    {
        /// <summary>
        /// The customer's rows for one factory; with a null or empty factoryId, the rows for all
        /// of the customer's factories.
        /// </summary>
        public IEnumerable<FactoryProductChannelEntity> GetList(string customerId, string factoryId = null)
        {
            return Query.ByCustomerAndFactory<FactoryProductChannelEntity>("FactoryProductChannel", customerId, factoryId, " ORDER BY SortCode");
        }
    }
}
