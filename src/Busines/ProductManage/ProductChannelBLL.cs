/*
 * Reads one factory's ProductChannel rows in SortCode order with a single query, binding the
 * factory id as @factoryId rather than joining it into the SQL text.
 */
using System.Collections.Generic;
using LeaRun.Application.Entity.ProductManage;
using LeaRun.Data.Repository;

namespace LeaRun.Application.Busines.ProductManage
{
    /// <summary>
    /// 工厂选用的频道
    /// </summary>
    public class ProductChannelBLL
    {
        /// <summary>
        /// The factory's rows, by SortCode.
        /// </summary>
        public IEnumerable<ProductChannelEntity> GetList(string factoryId)
        {
            // Each call opens its own Database, and the using block disposes it when the method
            // returns or the query throws.
            using (Database db = new Database())
            {
                return db.FindList<ProductChannelEntity>(
                    "SELECT * FROM ProductChannel WHERE FactoryId = @factoryId ORDER BY SortCode",
                    new { factoryId });
            }
        }
    }
}
