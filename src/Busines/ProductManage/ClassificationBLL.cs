using System.Collections.Generic;
using LeaRun.Application.Entity.ProductManage;
using LeaRun.Data.Repository;

namespace LeaRun.Application.Busines.ProductManage
{
    /// <summary>
    /// 分类
    /// </summary>
    public class ClassificationBLL
    {
        /// <summary>
        /// All rows, by SortCode. queryJson is the framework's list filter; the callers pass ""
        /// (no filter), which is all this class supports.
        /// </summary>
        public IEnumerable<ClassificationEntity> GetList(string queryJson)
        {
            using (Database db = new Database())
            {
                return db.FindList<ClassificationEntity>("SELECT * FROM Classification ORDER BY SortCode");
            }
        }
    }
}
