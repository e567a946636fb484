/*
 * Fetches one factory's ProductTagItem rows sorted by SortCode, with the factory id bound as
 * @factoryId in a single query.
 */
using System.Collections.Generic;
using LeaRun.Application.Entity.ProductManage;
using LeaRun.Data.Repository;

namespace LeaRun.Application.Busines.ProductManage
{
    /// <summary>
    /// 工厂选用的标签项
    /// </summary>
    public class ProductTagItemBLL
    {
        /// <summary>
        /// The factory's rows, by SortCode.
        /// </summary>
        public IEnumerable<ProductTagItemEntity> GetList(string factoryId)
        {
            // A fresh Database per call, disposed by the using block whether the query returns or
            // throws, so calls share no connection.
            using (Database db = new Database())
            {
                return db.FindList<ProductTagItemEntity>(
                    "SELECT * FROM ProductTagItem WHERE FactoryId = @factoryId ORDER BY SortCode",
                    new { factoryId });
            }
        }
    }
}
