/*
 * Fetches one factory's ProductTag rows sorted by SortCode through one parameterized query on a
 * Database opened for the call.
 */
using System.Collections.Generic;
using LeaRun.Application.Entity.ProductManage;
using LeaRun.Data.Repository;

namespace LeaRun.Application.Busines.ProductManage
{
    /// <summary>
    /// 工厂选用的标签
    /// </summary>
    public class ProductTagBLL
    {
        /// <summary>
        /// The factory's rows, by SortCode.
        /// </summary>
        public IEnumerable<ProductTagEntity> GetList(string factoryId)
        {
            // Disposal at the end of the using block closes the Database on both the return path
            // and the exception path.
            using (Database db = new Database())
            {
                return db.FindList<ProductTagEntity>(
                    "SELECT * FROM ProductTag WHERE FactoryId = @factoryId ORDER BY SortCode",
                    new { factoryId });
            }
        }
    }
}
