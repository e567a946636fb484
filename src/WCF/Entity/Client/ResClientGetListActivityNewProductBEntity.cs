/*
 * Groups one new-product activity's title, subtitle and date with its list of entry records of
 * type ResClientGetListActivityNewProductEntryEntity.
 */
using System.Collections.Generic;

namespace LeaRun.Application.WCF.Entity.Client
{
    /// <summary>
    /// 产品资料列表返回实体
    /// </summary>
    public class ResClientGetListActivityNewProductBEntity
    {
        public string NewProductId { get; set; }
        public string Title { get; set; }
        public string SubTitle { get; set; }
        public string CreateDate { get; set; }
        /// <summary>
        /// Null after GetEntity until a caller assigns a list.
        /// </summary>
        public List<ResClientGetListActivityNewProductEntryEntity> NewProductEntry { get; set; }

        public static ResClientGetListActivityNewProductBEntity GetEntity()
        {
            return new ResClientGetListActivityNewProductBEntity();
        }
    }
}
