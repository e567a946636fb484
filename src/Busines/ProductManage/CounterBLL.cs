using System.Collections.Generic;
using LeaRun.Application.Entity.ProductManage;
using LeaRun.Data.Repository;

namespace LeaRun.Application.Busines.ProductManage
{
    /// <summary>
    /// 工厂柜台
    /// </summary>
    public class CounterBLL
    {
        /// <summary>
        /// The factory's counters that are not deleted, by SortCode.
        /// </summary>
        public IEnumerable<CounterEntity> GetList(string factoryId)
        {
            using (Database db = new Database())
            {
                return db.FindList<CounterEntity>(
                    "SELECT * FROM Counter WHERE FactoryId = @factoryId AND (DeleteMark IS NULL OR DeleteMark = 0) ORDER BY SortCode",
                    new { factoryId });
            }
        }
    }
}
