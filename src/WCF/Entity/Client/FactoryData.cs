/*
 * Bundles a factory that a client refers to with its product channels, gold type items and diamond
 * quote settings. The two lists and the settings object are null until assigned.
 */
using System.Collections.Generic;

namespace LeaRun.Application.WCF.Entity.Client
{
    /// <summary>
    /// 客户引用的工厂
    /// </summary>
    public class FactoryData
    {
        public string FactoryContactId { get; set; }
        public string FactoryId { get; set; }
        public string FullName { get; set; }
        public int? SortCode { get; set; }
        public List<FactoryProductChannel> FactoryProductChannel { get; set; }
        public List<FactoryProductGoldTypeItem> FactoryProductGoldTypeItem { get; set; }
        public FactoryDiamondChannel FactoryDiamondChannel { get; set; }
    }
}
