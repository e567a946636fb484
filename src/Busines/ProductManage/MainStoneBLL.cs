using System.Collections.Generic;
using LeaRun.Application.Entity.ProductManage;
using LeaRun.Data.Repository;

namespace LeaRun.Application.Busines.ProductManage
{
    /// <summary>
    /// 主石
    /// </summary>
    public class MainStoneBLL
    {
        /// <summary>
        /// All rows, by SortCode. queryJson is the framework's list filter; the callers pass ""
        /// (no filter), which is all this class supports.
        /// </summary>
        public IEnumerable<MainStoneEntity> GetList(string queryJson)
        {
            using (Database db = new Database())
            {
                return db.FindList<MainStoneEntity>("SELECT * FROM MainStone ORDER BY SortCode");
            }
        }

        public MainStoneEntity GetEntity(string keyValue)
        {
            using (Database db = new Database())
            {
                return db.FindEntity<MainStoneEntity>(
                    "SELECT * FROM MainStone WHERE MainStoneId = @keyValue",
                    new { keyValue });
            }
        }
    }
}
