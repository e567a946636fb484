/*
 * Reads one factory's ProductMainStone rows ordered by SortCode, passing the factory id as the
 * @factoryId parameter of one query.
 */
using System.Collections.Generic;
using LeaRun.Application.Entity.ProductManage;
using LeaRun.Data.Repository;

namespace LeaRun.Application.Busines.ProductManage
{
    /// <summary>
    /// 工厂选用的主石
    /// </summary>
    public class ProductMainStoneBLL
    {
        /// <summary>
        /// The factory's rows, by SortCode.
        /// </summary>
        public IEnumerable<ProductMainStoneEntity> GetList(string factoryId)
        {
            // The Database lives only for this call; the using block disposes it whether the query
            // succeeds or throws.
            using (Database db = new Database())
            {
                return db.FindList<ProductMainStoneEntity>(
                    "SELECT * FROM ProductMainStone WHERE FactoryId = @factoryId ORDER BY SortCode",
                    new { factoryId });
            }
        }
    }
}
