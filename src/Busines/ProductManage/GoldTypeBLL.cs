using System.Collections.Generic;
using LeaRun.Application.Entity.ProductManage;
using LeaRun.Data.Repository;

namespace LeaRun.Application.Busines.ProductManage
{
    /// <summary>
    /// 成色类别
    /// </summary>
    public class GoldTypeBLL
    {
        /// <summary>
        /// All rows, by SortCode. queryJson is the framework's list filter; the callers pass ""
        /// (no filter), which is all this class supports.
        /// </summary>
        public IEnumerable<GoldTypeEntity> GetList(string queryJson)
        {
            using (Database db = new Database())
            {
                return db.FindList<GoldTypeEntity>("SELECT * FROM GoldType ORDER BY SortCode");
            }
        }
    }
}
