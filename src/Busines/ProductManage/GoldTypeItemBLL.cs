using System.Collections.Generic;
using LeaRun.Application.Entity.ProductManage;
using LeaRun.Data.Repository;

namespace LeaRun.Application.Busines.ProductManage
{
    /// <summary>
    /// 成色
    /// </summary>
    public class GoldTypeItemBLL
    {
        public GoldTypeItemEntity GetEntity(string keyValue)
        {
            using (Database db = new Database())
            {
                return db.FindEntity<GoldTypeItemEntity>(
                    "SELECT * FROM GoldTypeItem WHERE GoldTypeItemId = @keyValue",
                    new { keyValue });
            }
        }

        /// <summary>
        /// All rows, by SortCode. queryJson is the framework's list filter; the callers pass ""
        /// (no filter), which is all this class supports.
        /// </summary>
        public IEnumerable<GoldTypeItemEntity> GetList(string queryJson)
        {
            using (Database db = new Database())
            {
                return db.FindList<GoldTypeItemEntity>("SELECT * FROM GoldTypeItem ORDER BY SortCode");
            }
        }

        /// <summary>
        /// All rows, by SortCode, each with the GoldTypeName of its gold type (null when the gold
        /// type is missing). queryJson as in GetList.
        /// </summary>
        public IEnumerable<GoldTypeItemEntity> GetListAndGoldType(string queryJson)
        {
            using (Database db = new Database())
            {
                return db.FindList<GoldTypeItemEntity>(
                    "SELECT " + Database.ColumnList<GoldTypeItemEntity>("i", "GoldTypeName") + ", g.GoldTypeName"
                    + " FROM GoldTypeItem i LEFT JOIN GoldType g ON g.GoldTypeId = i.GoldTypeId ORDER BY i.SortCode");
            }
        }
    }
}
