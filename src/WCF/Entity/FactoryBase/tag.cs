/*
 * A tag with its selectable items nested in tagItem, a list that stays null unless assigned.
 */
using System.Collections.Generic;

namespace LeaRun.Application.WCF.Entity.FactoryBase
{
    /// <summary>
    /// 标签
    /// </summary>
    public class tag
    {
        public string tagId { get; set; }
        public string tagName { get; set; }
        public int sortCode { get; set; }
        public List<tagItem> tagItem { get; set; }
    }
}
