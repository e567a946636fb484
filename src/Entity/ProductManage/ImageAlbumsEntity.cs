/*
 * Holds one album image tied to a product by ProductId.
 */
using System;

namespace LeaRun.Application.Entity.ProductManage
{
    /// <summary>
    /// 产品相册
    /// </summary>
    public class ImageAlbumsEntity
    {
        public string ImageAlbumsId { get; set; }
        public string ProductId { get; set; }
        public string OriginalPath { get; set; }
        public int? SortCode { get; set; }
        public DateTime? CreateDate { get; set; }

        /// <summary>
        /// Sets a new GUID string key and a local-time CreateDate, replacing any ImageAlbumsId
        /// already present.
        /// </summary>
        public void Create()
        {
            this.ImageAlbumsId = Guid.NewGuid().ToString();
            this.CreateDate = DateTime.Now;
        }
    }
}
