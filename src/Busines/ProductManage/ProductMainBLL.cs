/*
 * Looks up ProductMain rows by ProductId. It reads either one row by key, or several from a
 * quoted, comma-separated id string that Query.Ids turns into a list.
 */
using System.Collections.Generic;
using LeaRun.Application.Entity.ProductManage;
using LeaRun.Data.Repository;

namespace LeaRun.Application.Busines.ProductManage
{
    /// <summary>
    /// 产品
    /// </summary>
    public class ProductMainBLL
    {
        public ProductMainEntity GetEntity(string keyValue)
        {
            using (Database db = new Database())
            {
                return db.FindEntity<ProductMainEntity>(
                    "SELECT * FROM ProductMain WHERE ProductId = @keyValue",
                    new { keyValue });
            }
        }

        /// <summary>
        /// The products with the given ids, written as Str.GetWhereIds writes them ("'a','b'").
        /// </summary>
        public IEnumerable<ProductMainEntity> GetList(string ids)
        {
            // Query.Ids splits on commas, trims spaces and single quotes, and drops blanks and
            // repeats. For example, "'a', 'b','a'" gives [a, b], and null or whitespace gives an
            // empty list.
            List<string> idList = Query.Ids(ids);
            // An empty list returns a new empty result before any Database is opened, so no IN
            // clause with nothing in it is sent.
            if (idList.Count == 0)
            {
                return new List<ProductMainEntity>();
            }
            using (Database db = new Database())
            {
                return db.FindList<ProductMainEntity>(
                    "SELECT * FROM ProductMain WHERE ProductId IN @idList",
                    new { idList });
            }
        }
    }
}
