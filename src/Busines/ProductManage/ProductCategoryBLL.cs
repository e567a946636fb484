/*
 * Reads the category rows a factory has chosen from the ProductCategory table, by factory id.
 */
using System.Collections.Generic;
using LeaRun.Application.Entity.ProductManage;
using LeaRun.Data.Repository;

namespace LeaRun.Application.Busines.ProductManage
{
    /// <summary>
    /// 工厂选用的分类
    /// </summary>
    public class ProductCategoryBLL
    {
        /// <summary>
        /// The factory's rows, by SortCode.
        /// </summary>
        public IEnumerable<ProductCategoryEntity> GetList(string factoryId)
        {
            using (Database db = new Database())
            {
                // Only rows whose FactoryId equals factoryId are returned, sorted by SortCode;
                // ties come in any order.
                return db.FindList<ProductCategoryEntity>(
                    "SELECT * FROM ProductCategory WHERE FactoryId = @factoryId ORDER BY SortCode",
                    new { factoryId });
            }
        }
    }
}
