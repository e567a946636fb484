/*
 * Reads Tag rows in SortCode order. The two GetList overloads differ by argument type: a factory
 * id string selects all of that factory's tags, and a list of ids selects those tags.
 */
using System.Collections.Generic;
using LeaRun.Application.Entity.ProductManage;
using LeaRun.Data.Repository;

namespace LeaRun.Application.Busines.ProductManage
{
    /// <summary>
    /// 标签（产品系列）
    /// </summary>
    public class TagBLL
    {
        /// <summary>
        /// The factory's tags, by SortCode.
        /// </summary>
        public IEnumerable<TagEntity> GetList(string factoryId)
        {
            using (Database db = new Database())
            {
                return db.FindList<TagEntity>(
                    "SELECT * FROM Tag WHERE FactoryId = @factoryId ORDER BY SortCode",
                    new { factoryId });
            }
        }

        /// <summary>
        /// The tags with the given ids, by SortCode.
        /// </summary>
        public IEnumerable<TagEntity> GetList(List<string> tagIds)
        {
            // A null list and an empty list both yield a new empty list without opening a
            // Database, so callers never get null back and no empty IN clause is sent.
            if (tagIds == null || tagIds.Count == 0)
            {
                return new List<TagEntity>();
            }
            using (Database db = new Database())
            {
                // The whole list is bound as the one @tagIds parameter. Repeated ids in the list
                // do not repeat rows, since each Tag row either matches the IN test or does not.
                return db.FindList<TagEntity>(
                    "SELECT * FROM Tag WHERE TagId IN @tagIds ORDER BY SortCode",
                    new { tagIds });
            }
        }
    }
}
