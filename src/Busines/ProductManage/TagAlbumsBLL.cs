/*
 * Reads the TagAlbums rows of one product, binding the product id as @productId in a single query.
 */
using System.Collections.Generic;
using LeaRun.Application.Entity.ProductManage;
using LeaRun.Data.Repository;

namespace LeaRun.Application.Busines.ProductManage
{
    /// <summary>
    /// 产品的标签项
    /// </summary>
    public class TagAlbumsBLL
    {
        /// <summary>
        /// The product's rows.
        /// </summary>
        public IEnumerable<TagAlbumsEntity> GetList(string productId)
        {
            // The SQL has no ORDER BY, so the row order is whatever the database returns and may
            // differ between calls.
            using (Database db = new Database())
            {
                return db.FindList<TagAlbumsEntity>(
                    "SELECT * FROM TagAlbums WHERE ProductId = @productId",
                    new { productId });
            }
        }
    }
}
