using System.Collections.Generic;
using LeaRun.Application.Entity.CustomerManage;
using LeaRun.Data.Repository;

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
            using (Database db = new Database())
            {
                return db.FindList<FactoryProductChannelEntity>(
                    "SELECT * FROM FactoryProductChannel WHERE CustomerId = @customerId"
                    + " AND (@factoryId IS NULL OR FactoryId = @factoryId) ORDER BY SortCode",
                    new { customerId, factoryId = string.IsNullOrEmpty(factoryId) ? null : factoryId });
            }
        }
    }
}
