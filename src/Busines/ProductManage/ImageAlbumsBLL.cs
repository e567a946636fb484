/*
 * Reads the album image rows of one product from the ImageAlbums table.
 */
using System.Collections.Generic;
using LeaRun.Application.Entity.ProductManage;
using LeaRun.Data.Repository;

namespace LeaRun.Application.Busines.ProductManage
{
    /// <summary>
    /// 产品相册
    /// </summary>
    public class ImageAlbumsBLL
    {
        /// <summary>
        /// The product's rows, by SortCode.
        /// </summary>
        public IEnumerable<ImageAlbumsEntity> GetList(string productId)
        {
            // Disposed once the query returns or throws.
            using (Database db = new Database())
            {
                // Rows come by SortCode; rows with equal SortCode may come in any order.
                return db.FindList<ImageAlbumsEntity>(
                    "SELECT * FROM ImageAlbums WHERE ProductId = @productId ORDER BY SortCode",
                    new { productId });
            }
        }
    }
}
