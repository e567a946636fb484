/*
 * Reads one factory's ProductGoldTypeItem rows in SortCode order with a single query; the factory
 * id travels as the @factoryId parameter, not as part of the SQL string.
 */
using System.Collections.Generic;
using LeaRun.Application.Entity.ProductManage;
using LeaRun.Data.Repository;

namespace LeaRun.Application.Busines.ProductManage
{
    /// <summary>
    /// 工厂选用的成色
    /// </summary>
    public class ProductGoldTypeItemBLL
    {
        /// <summary>
        /// The factory's rows, by SortCode.
        /// </summary>
        public IEnumerable<ProductGoldTypeItemEntity> GetList(string factoryId)
        {
            // No Database is kept between calls: this one is created per call and disposed on
            // return or on an exception.
            using (Database db = new Database())
            {
                return db.FindList<ProductGoldTypeItemEntity>(
                    "SELECT * FROM ProductGoldTypeItem WHERE FactoryId = @factoryId ORDER BY SortCode",
                    new { factoryId });
            }
        }
    }
}
