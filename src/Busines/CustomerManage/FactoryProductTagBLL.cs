using System.Collections.Generic;
using LeaRun.Application.Entity.CustomerManage;
using LeaRun.Data.Repository;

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
            using (Database db = new Database())
            {
                return db.FindList<FactoryProductTagEntity>(
                    "SELECT * FROM FactoryProductTag WHERE CustomerId = @customerId"
                    + " AND (@factoryId IS NULL OR FactoryId = @factoryId)",
                    new { customerId, factoryId = string.IsNullOrEmpty(factoryId) ? null : factoryId });
            }
        }
    }
}
