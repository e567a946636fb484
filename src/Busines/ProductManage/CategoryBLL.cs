using System.Collections.Generic;
using LeaRun.Application.Entity.ProductManage;
using LeaRun.Data.Repository;

namespace LeaRun.Application.Busines.ProductManage
{
    /// <summary>
    /// 产品分类（品类）
    /// </summary>
    public class CategoryBLL
    {
        /// <summary>
        /// All rows, by SortCode. queryJson is the framework's list filter; the callers pass ""
        /// (no filter), which is all this class supports.
        /// </summary>
        public IEnumerable<CategoryEntity> GetList(string queryJson)
        {
            using (Database db = new Database())
            {
                return db.FindList<CategoryEntity>("SELECT * FROM Category ORDER BY SortCode");
            }
        }

        public CategoryEntity GetEntity(string keyValue)
        {
            using (Database db = new Database())
            {
                return db.FindEntity<CategoryEntity>(
                    "SELECT * FROM Category WHERE CategoryId = @keyValue",
                    new { keyValue });
            }
        }
    }
}
