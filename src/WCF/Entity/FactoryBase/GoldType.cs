/*
 * A gold type with its id, name and sort position. It holds its GoldTypeItem children as a list
 * that is null until filled.
 */
using System.Collections.Generic;

namespace LeaRun.Application.WCF.Entity.FactoryBase
{
    /// <summary>
    /// 成色
    /// </summary>
    public class GoldType
    {
        public string GoldTypeId { get; set; }
        public string GoldTypeName { get; set; }
        public int SortCode { get; set; }
        public List<GoldTypeItem> GoldTypeItem { get; set; }
    }
}
