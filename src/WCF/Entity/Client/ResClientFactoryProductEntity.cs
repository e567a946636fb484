/*
 * Describes a factory product setup a client has taken up: identity and sort fields, two lists of
 * channels and gold-type items, and a single diamond-channel object.
 */
using System.Collections.Generic;

namespace LeaRun.Application.WCF.Entity.Client
{
    /// <summary>
    /// 客户引用的工厂产品设置
    /// </summary>
    public class ResClientFactoryProductEntity
    {
        public string FactoryContactId { get; set; }
        public string FactoryId { get; set; }
        public string FullName { get; set; }
        public int SortCode { get; set; }
        public string CreateDate { get; set; }
        public List<FactoryProductChannel> FactoryProductChannel { get; set; }
        public List<FactoryProductGoldTypeItem> FactoryProductGoldTypeItem { get; set; }
        /// <summary>
        /// A single object rather than a list, so null here means none was set; GetEntity leaves it
        /// and both lists null.
        /// </summary>
        public FactoryDiamondChannel FactoryDiamondChannel { get; set; }

        public static ResClientFactoryProductEntity GetEntity()
        {
            return new ResClientFactoryProductEntity();
        }
    }
}
