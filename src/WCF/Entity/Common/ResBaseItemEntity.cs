/*
 * A data dictionary returned with its code, its name and its ItemData entries. GetEntity leaves
 * the entry list null until the caller assigns it.
 */
using System.Collections.Generic;

namespace LeaRun.Application.WCF.Entity.Common
{
    /// <summary>
    /// 数据字典
    /// </summary>
    public class ResBaseItemEntity
    {
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        public List<ItemData> ItemData { get; set; }

        public static ResBaseItemEntity GetEntity()
        {
            return new ResBaseItemEntity();
        }
    }
}
