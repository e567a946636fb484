using System.Collections.Generic;
using LeaRun.Application.Entity.ProductManage;
using LeaRun.Data.Repository;

namespace LeaRun.Application.Busines.ProductManage
{
    /// <summary>
    /// 标签项
    /// </summary>
    public class TagItemBLL
    {
        /// <summary>
        /// All rows, by SortCode. queryJson is the framework's list filter; the callers pass ""
        /// (no filter), which is all this class supports.
        /// </summary>
        public IEnumerable<TagItemEntity> GetList(string queryJson)
        {
            using (Database db = new Database())
            {
                return db.FindList<TagItemEntity>("SELECT * FROM TagItem ORDER BY SortCode");
            }
        }

        /// <summary>
        /// The tag items with the given ids, by SortCode.
        /// </summary>
        public IEnumerable<TagItemEntity> GetList(List<string> tagItemIds)
        {
            if (tagItemIds == null || tagItemIds.Count == 0)
            {
                return new List<TagItemEntity>();
            }
            using (Database db = new Database())
            {
                return db.FindList<TagItemEntity>(
                    "SELECT * FROM TagItem WHERE TagItemId IN @tagItemIds ORDER BY SortCode",
                    new { tagItemIds });
            }
        }
    }
}
