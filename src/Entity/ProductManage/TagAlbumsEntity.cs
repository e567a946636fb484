/*
 * Links a product to a tag item, storing TagItemName next to TagItemId; nothing here keeps the two
 * in step.
 */
using System;

namespace LeaRun.Application.Entity.ProductManage
{
    /// <summary>
    /// 产品标签
    /// </summary>
    public class TagAlbumsEntity
    {
        public string TagAlbumsId { get; set; }
        public string ProductId { get; set; }
        public string TagItemId { get; set; }
        public string TagItemName { get; set; }
        public DateTime? CreateDate { get; set; }

        /// <summary>
        /// Sets a new GUID key and CreateDate; the type has no Modify helper.
        /// </summary>
        public void Create()
        {
            this.TagAlbumsId = Guid.NewGuid().ToString();
            this.CreateDate = DateTime.Now;
        }
    }
}
